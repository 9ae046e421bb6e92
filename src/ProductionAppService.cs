/*
 * Abstract base that points derived services' localization lookups at ProductionResource.
 */
using Zalvotia.Ics.Production.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production;

public abstract class ProductionAppService : ApplicationService
{
    protected ProductionAppService()
    {
        LocalizationResource = typeof(ProductionResource);
    }
}
