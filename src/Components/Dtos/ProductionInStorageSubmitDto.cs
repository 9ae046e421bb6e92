/*
 * Moves whatever component sits on GantryId into StorageId, with an optional pedestal and a
 * remark.
 */
using System;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionInStorageSubmitDto
{
    public Guid GantryId { get; set; }

    public Guid StorageId { get; set; }

    public Guid? PedestalId { get; set; }

    public string Remark { get; set; }
}
