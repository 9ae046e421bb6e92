/*
 * Registers the ProductionResource localization with default culture zh-Hans, reading its texts
 * from JSON files under the virtual path /Localization/Production.
 */
using Zalvotia.Ics.Production.Localization;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Production;

public class ProductionApplicationContractsModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources
                .Add<ProductionResource>("zh-Hans")
                .AddVirtualJson("/Localization/Production");
        });
    }
}
