/*
 * The component currently assigned to a gantry, returned when a component is assigned to a gantry
 * or looked up by gantry.
 */
using System;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionInStorageCurrentComponentDto
{
    public Guid GantryId { get; set; }

    public Guid ComponentId { get; set; }

    public string No { get; set; }

    public string StraddleType { get; set; }

    public string BeamOrder { get; set; }
}
