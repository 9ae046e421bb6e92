/*
 * One logged check: which record, Type text "Security" or "Quality", result, remark and time.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.PouringOrders.Dtos;

public class ProductionPouringOrderCheckRecordDto : EntityDto<Guid>
{
    public Guid PouringOrderRecordId { get; set; }

    public string Type { get; set; }

    public bool IsPassed { get; set; }

    public string Remark { get; set; }

    public DateTime Time { get; set; }
}
