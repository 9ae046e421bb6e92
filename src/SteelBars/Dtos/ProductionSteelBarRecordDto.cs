/*
 * Shape returned for one record: its Id, component id, test time and thickness.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.SteelBars.Dtos;

public class ProductionSteelBarRecordDto : EntityDto<Guid>
{
    public Guid ComponentId { get; set; }

    public DateTime TestTime { get; set; }

    public double Thickness { get; set; }
}
