/*
 * Persisted cubic-metre figure for one straddle type and beam order within a part project.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Production.Components;

public class ProductionComponentTypeInfo : Entity<Guid>
{
    public Guid PartProjectId { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }
}
