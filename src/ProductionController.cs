/*
 * Makes every controller deriving from this abstract base resolve localized text from the
 * production resource.
 */
using Zalvotia.Ics.Production.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production;

/* Inherit your controllers from this class.
 */
public abstract class ProductionController : AbpControllerBase
{
    protected ProductionController()
    {
        LocalizationResource = typeof(ProductionResource);
    }
}
