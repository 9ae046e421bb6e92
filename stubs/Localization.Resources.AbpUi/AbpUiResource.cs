// Stand-in for ABP's AbpUiResource (Volo.Abp.UI, not served here): an empty resource.
namespace Localization.Resources.AbpUi;

public class AbpUiResource
{
}
