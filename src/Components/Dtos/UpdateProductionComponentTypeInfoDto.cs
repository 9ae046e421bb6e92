/*
 * Editable fields of a type-info record; the part project is not among them.
 */
namespace Zalvotia.Ics.Production.Components.Dtos;

public class UpdateProductionComponentTypeInfoDto
{
    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }

    public double CubicMeter { get; set; }
}
