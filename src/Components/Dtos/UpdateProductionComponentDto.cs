/*
 * Editable component fields. It holds no project, plan, curing or storage fields; those change
 * only through the dedicated submit and delete methods.
 */
using System;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class UpdateProductionComponentDto
{
    public string Type { get; set; }

    public string No { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }

    public DateTime? BindingTime { get; set; }

    public DateTime? BindingEndTime { get; set; }

    public DateTime? FrameworkTime { get; set; }

    public DateTime? FrameworkEndTime { get; set; }

    public DateTime? PouringTime { get; set; }

    public DateTime? PouringEndTime { get; set; }
}
