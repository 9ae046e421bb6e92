/*
 * Per area or group: pedestal count and how many hold a component.
 */
using System;

namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProductionPedestalAreaReportDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public int PedestalCount { get; set; }

    public int UsedCount { get; set; }
}
