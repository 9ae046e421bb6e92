// Stand-in for ABP's AbpAspNetCoreMvcModule (Volo.Abp.AspNetCore.Mvc, not served here): adds the
// controllers with the pre-configured IMvcBuilder actions, binds complex parameters of POST and PUT
// actions from the JSON body, and answers an EntityNotFoundException with 404.
using System.ComponentModel;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var mvcBuilder = context.Services.AddControllers(options =>
        {
            options.Filters.Add(new EntityNotFoundExceptionFilter());
            options.Conventions.Add(new FromBodyConvention());
        });
        context.Services.ExecutePreConfiguredActions(mvcBuilder);
    }

    private class FromBodyConvention : IActionModelConvention
    {
        public void Apply(ActionModel action)
        {
            var methods = action.Attributes.OfType<IActionHttpMethodProvider>().SelectMany(a => a.HttpMethods);
            if (!methods.Any(m => m is "POST" or "PUT"))
            {
                return;
            }
            foreach (var parameter in action.Parameters.Where(p =>
                         p.BindingInfo?.BindingSource == null &&
                         !TypeDescriptor.GetConverter(p.ParameterType).CanConvertFrom(typeof(string))))
            {
                parameter.BindingInfo = BindingInfo.GetBindingInfo(new[] { new FromBodyAttribute() });
            }
        }
    }

    private class EntityNotFoundExceptionFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            // Only this exception becomes a response here: a 404 whose body holds just the
            // message. ABP turns every exception into an error object with code, message and
            // details.
            if (context.Exception is EntityNotFoundException)
            {
                context.Result = new NotFoundObjectResult(new { error = context.Exception.Message });
            }
        }
    }
}
