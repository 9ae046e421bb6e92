/*
 * One row written per check of a pouring record, linked by PouringOrderRecordId and stamped with
 * the local time.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Production.PouringOrders;

public class ProductionPouringOrderCheckRecord : Entity<Guid>
{
    public Guid PouringOrderRecordId { get; set; }

    public string Type { get; set; }

    public bool IsPassed { get; set; }

    public string Remark { get; set; }

    public DateTime Time { get; set; }
}
