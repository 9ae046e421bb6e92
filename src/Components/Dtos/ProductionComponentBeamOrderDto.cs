/*
 * One group from GetBeamOrderListAsync: a straddle type and beam order pair, its component count
 * and how many have a monthly plan.
 */
namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionComponentBeamOrderDto
{
    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public int AllCount { get; set; }

    public int MonthlyPlanCount { get; set; }
}
