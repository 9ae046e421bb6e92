/*
 * Sets one weekly plan time on every listed component.
 */
using System;
using System.Collections.Generic;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class SubmitWeeklyPlanInputDto
{
    public List<Guid> Ids { get; set; } = new();

    public DateTime Time { get; set; }
}
