/*
 * Input for creating a type-info record: the cubic metres for one straddle type and beam order
 * under a part project.
 */
using System;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class CreateProductionComponentTypeInfoDto
{
    public Guid PartProjectId { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }
}
