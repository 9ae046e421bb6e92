/*
 * Paged filter for inspections; a null ComponentId or Type leaves that condition out of the query.
 */
using System;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionInspectionGetListInput : PagedResultRequestDto
{
    public Guid? ComponentId { get; set; }

    public ProductionInspectionType? Type { get; set; }
}
