/*
 * Asks for a monthly plan time to be given to up to Count unplanned components of one straddle
 * type and beam order.
 */
using System;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class SubmitBeamOrderMonthlyPlanInputDto
{
    public Guid UnitProjectId { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public int Count { get; set; }

    public DateTime Time { get; set; }
}
