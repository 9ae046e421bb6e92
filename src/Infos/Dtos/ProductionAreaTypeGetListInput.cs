/*
 * Paging input; a non-empty Name filters area types by substring.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Infos.Dtos;

public class ProductionAreaTypeGetListInput : PagedResultRequestDto
{
    public string Name { get; set; }
}
