/*
 * Processes setting entity: Guid key, name and integer sort position.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Production.Infos;

public class ProductionProcessesSetting : Entity<Guid>
{
    public string Name { get; set; }

    public int Sort { get; set; }
}
