/*
 * Paged filter for component lists; each null or empty filter is skipped, so an empty input
 * matches every component.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionComponentGetListInput : PagedResultRequestDto
{
    public Guid? ProjectId { get; set; }

    public Guid? UnitProjectId { get; set; }

    public Guid? PartProjectId { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }
}
