// Stand-in for ABP's PagedResultRequestDto (Volo.Abp.Ddd.Application.Contracts, not served here).
namespace Volo.Abp.Application.Dtos;

public class PagedResultRequestDto
{
    public int SkipCount { get; set; }

    public int MaxResultCount { get; set; } = 10;
}
