/*
 * Area type entity with a Guid key and a name.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Production.Infos;

public class ProductionAreaType : Entity<Guid>
{
    public string Name { get; set; }
}
