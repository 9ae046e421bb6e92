/*
 * Progress row per beam order: total components, completed before the window, planned and
 * completed inside it.
 */
namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProductionReportProgressDto
{
    public string ProjectName { get; set; }

    public string UnitProjectName { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }

    public int TotelCount { get; set; }

    public int LastCount { get; set; }

    public int NowCount { get; set; }

    public int NowCompleteCount { get; set; }
}
