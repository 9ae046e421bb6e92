/*
 * Paging request for records; a null ComponentId keeps every component.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.SteelBars.Dtos;

public class ProductionSteelBarRecordGetListInput : PagedResultRequestDto
{
    public Guid? ComponentId { get; set; }
}
