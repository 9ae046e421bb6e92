/*
 * One row of the in-storage report: a storage id, which may be null, and its count of components.
 */
using System;

namespace Zalvotia.Ics.Production.Components.Dtos;

public class InStorageCountReportDto
{
    public Guid? StorageId { get; set; }

    public int Count { get; set; }
}
