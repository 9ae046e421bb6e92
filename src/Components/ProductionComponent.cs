/*
 * Persisted production component, one row per piece, holding project, unit project and part
 * project ids with their names beside them. The nullable times track its progress: monthly, weekly
 * and day plans, binding, framework, pouring and spray curing, then into and out of storage. Each
 * stays null until its stage is recorded, and the delete methods reset them to null. GantryId is
 * set while the component is assigned to a gantry and cleared when it is stored.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Production.Components;

public class ProductionComponent : Entity<Guid>
{
    public Guid ProjectId { get; set; }

    public string ProjectName { get; set; }

    public Guid UnitProjectId { get; set; }

    public string UnitProjectName { get; set; }

    public Guid PartProjectId { get; set; }

    public string PartProjectName { get; set; }

    public string Type { get; set; }

    public string No { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }

    public DateTime? MonthlyPlanTime { get; set; }

    public DateTime? WeeklyPlanTime { get; set; }

    public DateTime? PlanTime { get; set; }

    public string PlanRemark { get; set; }

    public Guid? PedestalId { get; set; }

    public DateTime? BindingTime { get; set; }

    public DateTime? BindingEndTime { get; set; }

    public DateTime? FrameworkTime { get; set; }

    public DateTime? FrameworkEndTime { get; set; }

    public DateTime? PouringTime { get; set; }

    public DateTime? PouringEndTime { get; set; }

    public DateTime? SprayCuringTime { get; set; }

    public DateTime? SprayCuringEndTime { get; set; }

    public Guid? GantryId { get; set; }

    public Guid? StorageId { get; set; }

    public DateTime? InStorageTime { get; set; }

    public string InStorageRemark { get; set; }

    public Guid? InStoragePedestalId { get; set; }

    public DateTime? OutStorageTime { get; set; }

    public string OutStorageRemark { get; set; }
}
