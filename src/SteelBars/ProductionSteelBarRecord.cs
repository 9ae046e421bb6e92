/*
 * Stored row keyed by Guid, holding a component id, a test time and a thickness.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Production.SteelBars;

public class ProductionSteelBarRecord : Entity<Guid>
{
    public Guid ComponentId { get; set; }

    public DateTime TestTime { get; set; }

    public double Thickness { get; set; }
}
