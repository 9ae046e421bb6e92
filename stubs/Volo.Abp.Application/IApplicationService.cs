// Stand-in for ABP's IApplicationService (Volo.Abp.Ddd.Application.Contracts, not served here).
namespace Volo.Abp.Application.Services;

public interface IApplicationService
{
}
