/*
 * Read model of a type-info record: the cubic metres for one straddle type and beam order within a
 * part project.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionComponentTypeInfoDto : EntityDto<Guid>
{
    public Guid PartProjectId { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }
}
