/*
 * Monthly statement row per project, unit project, straddle type and beam order; CompletedList
 * holds one count per day of the window, and the totals cover the whole window.
 */
using System;
using System.Collections.Generic;

namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProductionReportMonthlyStatementDto
{
    public Guid ProjectId { get; set; }

    public string ProjectName { get; set; }

    public Guid UnitProjectId { get; set; }

    public string UnitProjectName { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }

    public List<int> CompletedList { get; set; } = new();

    public int TotalCompleted { get; set; }

    public double TotalCubicMeter { get; set; }
}
