// Stand-in for ABP's object mapper (Volo.Abp.ObjectMapping, not served here): copies each readable
// property of the source to the writable property of the same name and a compatible type.
using System;
using System.Linq;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.ObjectMapping;

public class DefaultObjectMapper : IObjectMapper, ITransientDependency
{
    public TDestination Map<TSource, TDestination>(TSource source)
    {
        return Map(source, Activator.CreateInstance<TDestination>());
    }

    public TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
    {
        var sourceProperties = source.GetType().GetProperties().Where(p => p.CanRead).ToDictionary(p => p.Name);
        foreach (var property in destination.GetType().GetProperties().Where(p => p.CanWrite))
        {
            if (sourceProperties.TryGetValue(property.Name, out var sourceProperty) &&
                property.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
            {
                property.SetValue(destination, sourceProperty.GetValue(source));
            }
        }
        return destination;
    }
}
