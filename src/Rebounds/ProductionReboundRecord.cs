/*
 * Entity for one rebound strength test of a component.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Production.Rebounds;

public class ProductionReboundRecord : Entity<Guid>
{
    public Guid ComponentId { get; set; }

    public DateTime TestTime { get; set; }

    public double Strength { get; set; }
}
