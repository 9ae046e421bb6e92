/*
 * Quality check result and remark for a pouring record.
 */
namespace Zalvotia.Ics.Production.PouringOrders.Dtos;

public class ProductionPouringOrderRecordQualityCheckInputDto
{
    public bool IsPassed { get; set; }

    public string Remark { get; set; }
}
