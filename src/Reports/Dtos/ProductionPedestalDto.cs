/*
 * Pedestal with the component on it, or null component fields.
 */
using System;

namespace Zalvotia.Ics.Production.Reports.Dtos;

public class ProductionPedestalDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public Guid? ComponentId { get; set; }

    public string ComponentNo { get; set; }
}
