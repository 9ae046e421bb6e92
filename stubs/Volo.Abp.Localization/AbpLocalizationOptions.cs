// Stand-in for ABP's AbpLocalizationOptions (Volo.Abp.Localization, not served here).
namespace Volo.Abp.Localization;

public class AbpLocalizationOptions
{
    public LocalizationResourceDictionary Resources { get; } = new();
}
