// Stand-in for ABP's AbpDddApplicationModule (Volo.Abp.Ddd.Application, not served here). ABP sets
// an application service's LazyServiceProvider by property injection; here each registration of an
// ApplicationService is wrapped so that the property is set when the service is resolved.
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.Application;

public class AbpDddApplicationModule : AbpModule
{
    public override void PostConfigureServices(ServiceConfigurationContext context)
    {
        var services = context.Services;
        for (var i = 0; i < services.Count; i++)
        {
            var descriptor = services[i];
            var implementationType = descriptor.IsKeyedService ? null : descriptor.ImplementationType;
            if (implementationType == null || !typeof(ApplicationService).IsAssignableFrom(implementationType))
            {
                continue;
            }
            services[i] = new ServiceDescriptor(descriptor.ServiceType, provider =>
            {
                var service = (ApplicationService)ActivatorUtilities.CreateInstance(provider, implementationType);
                service.LazyServiceProvider = provider.GetRequiredService<IAbpLazyServiceProvider>();
                return service;
            }, descriptor.Lifetime);
        }
    }
}
