/*
 * Pouring record as returned to clients; each check flag is null until that check first runs, then
 * holds the latest result.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.PouringOrders.Dtos;

public class ProductionPouringOrderRecordDto : EntityDto<Guid>
{
    public Guid ComponentId { get; set; }

    public DateTime StartTime { get; set; }

    public DateTime? EndTime { get; set; }

    public string ConcreteGrade { get; set; }

    public double CubicMeter { get; set; }

    public string Remark { get; set; }

    public bool? SecurityCheckPassed { get; set; }

    public bool? QualityCheckPassed { get; set; }
}
