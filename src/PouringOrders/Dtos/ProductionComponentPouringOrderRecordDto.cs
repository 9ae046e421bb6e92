/*
 * Pouring record plus the owning component's No, StraddleType and BeamOrder, filled from a join.
 */
namespace Zalvotia.Ics.Production.PouringOrders.Dtos;

public class ProductionComponentPouringOrderRecordDto : ProductionPouringOrderRecordDto
{
    public string No { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }
}
