/*
 * Root module combining ProductionHttpApiModule with the application module.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Production;

[DependsOn(
    typeof(ProductionHttpApiModule),
    typeof(ProductionApplicationModule))]
public class ProductionHttpApiHostModule : AbpModule
{
}
