/*
 * Rebound test result returned to clients: component, test time and strength.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Rebounds.Dtos;

public class ProductionReboundRecordDto : EntityDto<Guid>
{
    public Guid ComponentId { get; set; }

    public DateTime TestTime { get; set; }

    public double Strength { get; set; }
}
