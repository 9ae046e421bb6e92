// Stand-in for ABP's IObjectMapper (Volo.Abp.ObjectMapping, not served here).
namespace Volo.Abp.ObjectMapping;

public interface IObjectMapper
{
    TDestination Map<TSource, TDestination>(TSource source);

    TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
}
