/*
 * Names a gantry and the component to assign to it.
 */
using System;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionOutStorageCurrentComponentInputDto
{
    public Guid GantryId { get; set; }

    public Guid ComponentId { get; set; }
}
