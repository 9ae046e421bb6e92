/*
 * Adds this assembly's controllers to MVC before services are configured, then makes the
 * production localization resource inherit the shared ABP UI texts, so keys missing from it fall
 * back to those.
 */
using Localization.Resources.AbpUi;
using Zalvotia.Ics.Production.Localization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Production;

[DependsOn(
    typeof(ProductionApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
public class ProductionHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Must run in the pre-configure phase so the MVC builder picks these controllers up;
            // the IfNotExists form keeps the assembly from being added twice.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(ProductionHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources
                .Get<ProductionResource>()
                .AddBaseTypes(
                    typeof(AbpUiResource)
                );
        });
    }
}
