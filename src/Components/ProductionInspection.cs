/*
 * Persisted inspection result for one component: its inspection type, time, pass flag and remark.
 */
using System;
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Components;

public class ProductionInspection : Entity<Guid>
{
    public Guid ComponentId { get; set; }

    public ProductionInspectionType Type { get; set; }

    public DateTime Time { get; set; }

    public bool IsQualified { get; set; }

    public string Remark { get; set; }
}
