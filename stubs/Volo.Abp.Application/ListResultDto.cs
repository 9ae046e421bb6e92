// Stand-in for ABP's ListResultDto<T> (Volo.Abp.Ddd.Application.Contracts, not served here).
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class ListResultDto<T>
{
    public IReadOnlyList<T> Items { get; set; } = new List<T>();

    public ListResultDto()
    {
    }

    public ListResultDto(IReadOnlyList<T> items)
    {
        Items = items;
    }
}
