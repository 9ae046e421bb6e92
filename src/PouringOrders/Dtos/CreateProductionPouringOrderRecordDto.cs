/*
 * Input for a new pouring record on a component; check flags are absent and set only by the check
 * operations.
 */
using System;

namespace Zalvotia.Ics.Production.PouringOrders.Dtos;

public class CreateProductionPouringOrderRecordDto
{
    public Guid ComponentId { get; set; }

    public DateTime StartTime { get; set; }

    public DateTime? EndTime { get; set; }

    public string ConcreteGrade { get; set; }

    public double CubicMeter { get; set; }

    public string Remark { get; set; }
}
