// Stand-in for ABP's PagedResultDto<T> (Volo.Abp.Ddd.Application.Contracts, not served here).
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class PagedResultDto<T> : ListResultDto<T>
{
    public long TotalCount { get; set; }

    public PagedResultDto()
    {
    }

    public PagedResultDto(long totalCount, IReadOnlyList<T> items) : base(items)
    {
        TotalCount = totalCount;
    }
}
