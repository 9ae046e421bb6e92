// Stand-in for ABP's AbpControllerBase (Volo.Abp.AspNetCore.Mvc, not served here): the lazy service
// provider of the request and a localizer of the controller's resource.
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.AspNetCore.Mvc;

public abstract class AbpControllerBase : ControllerBase
{
    protected IAbpLazyServiceProvider LazyServiceProvider =>
        HttpContext.RequestServices.GetRequiredService<IAbpLazyServiceProvider>();

    protected Type LocalizationResource { get; set; }

    private IStringLocalizer _localizer;

    protected IStringLocalizer L =>
        _localizer ??= LazyServiceProvider.LazyGetRequiredService<IStringLocalizerFactory>().Create(LocalizationResource);
}
