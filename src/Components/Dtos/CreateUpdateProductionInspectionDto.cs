/*
 * Input shared by inspection create and update, tying one inspection type, time, pass flag and
 * remark to a component.
 */
using System;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class CreateUpdateProductionInspectionDto
{
    public Guid ComponentId { get; set; }

    public ProductionInspectionType Type { get; set; }

    public DateTime Time { get; set; }

    public bool IsQualified { get; set; }

    public string Remark { get; set; }
}
