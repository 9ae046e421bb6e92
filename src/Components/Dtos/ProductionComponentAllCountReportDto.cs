/*
 * Totals from GetCountReportListAsync; the three stage counts overlap, so they need not add up to
 * AllCount.
 */
namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionComponentAllCountReportDto
{
    public int AllCount { get; set; }

    public int PlanCount { get; set; }

    public int InStorageCount { get; set; }

    public int OutStorageCount { get; set; }
}
