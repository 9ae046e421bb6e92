/*
 * Paging input; a null ComponentId lists rebound records of every component.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Rebounds.Dtos;

public class ProductionReboundRecordGetListInput : PagedResultRequestDto
{
    public Guid? ComponentId { get; set; }
}
