// Stand-in for the pedestal DTO of the Zalvotia prefabrication-yard module (not served here).
using System;

namespace Zalvotia.Ics.PrefabricationYard.Pedestals.Dtos;

public class PrefabricationYardPedestalDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public Guid GroupId { get; set; }

    public string GroupName { get; set; }

    public Guid AreaId { get; set; }

    public string AreaName { get; set; }
}
