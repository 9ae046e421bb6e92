/*
 * Security check result and remark for a pouring record.
 */
namespace Zalvotia.Ics.Production.PouringOrders.Dtos;

public class ProductionPouringOrderRecordSecurityCheckInputDto
{
    public bool IsPassed { get; set; }

    public string Remark { get; set; }
}
