/*
 * Inspection row extended with the inspected component's number, straddle type and beam order.
 */
namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionInspectionInfoDto : ProductionInspectionDto
{
    public string No { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }
}
