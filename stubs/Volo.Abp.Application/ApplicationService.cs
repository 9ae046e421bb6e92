// Stand-in for ABP's ApplicationService (Volo.Abp.Ddd.Application, not served here). The lazy
// service provider is set when the service is resolved (see AbpDddApplicationModule).
using System;
using Microsoft.Extensions.Localization;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.Application.Services;

public abstract class ApplicationService : IApplicationService, ITransientDependency
{
    public IAbpLazyServiceProvider LazyServiceProvider { get; set; }

    protected IObjectMapper ObjectMapper => LazyServiceProvider.LazyGetRequiredService<IObjectMapper>();

    protected Type LocalizationResource { get; set; }

    private IStringLocalizer _localizer;

    protected IStringLocalizer L =>
        _localizer ??= LazyServiceProvider.LazyGetRequiredService<IStringLocalizerFactory>().Create(LocalizationResource);
}
