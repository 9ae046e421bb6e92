/*
 * Yearly row per straddle type and beam order: completions before the window, one count per month
 * inside it, totals, and all components.
 */
using System.Collections.Generic;

namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProductionReportYearlyStatementDto
{
    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }

    public int LastCount { get; set; }

    public List<int> CompletedList { get; set; } = new();

    public int TotalCompleted { get; set; }

    public double TotalCubicMeter { get; set; }

    public int AllCount { get; set; }
}
