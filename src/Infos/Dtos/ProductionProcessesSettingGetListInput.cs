/*
 * Paging input; a non-empty Name filters processes settings by substring.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Infos.Dtos;

public class ProductionProcessesSettingGetListInput : PagedResultRequestDto
{
    public string Name { get; set; }
}
