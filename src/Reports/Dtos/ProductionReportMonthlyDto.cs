/*
 * Per project, unit project, straddle type and beam order: planned and completed counts within a
 * date window.
 */
namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProductionReportMonthlyDto
{
    public string ProjectName { get; set; }

    public string UnitProjectName { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public int PlanCount { get; set; }

    public int CompletedCount { get; set; }
}
