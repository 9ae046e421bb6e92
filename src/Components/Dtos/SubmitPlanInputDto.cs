/*
 * Sets a plan time, remark and pedestal on every listed component; the pedestal may be null.
 */
using System;
using System.Collections.Generic;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class SubmitPlanInputDto
{
    public List<Guid> Ids { get; set; } = new();

    public DateTime Time { get; set; }

    public string Remark { get; set; }

    public Guid? PedestalId { get; set; }
}
