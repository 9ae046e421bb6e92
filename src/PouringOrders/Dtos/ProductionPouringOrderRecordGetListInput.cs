/*
 * Paging input; a null ComponentId lists records of all components.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.PouringOrders.Dtos;

public class ProductionPouringOrderRecordGetListInput : PagedResultRequestDto
{
    public Guid? ComponentId { get; set; }
}
