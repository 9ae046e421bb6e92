// Stand-in for a DTO of the Zalvotia prefabrication-yard module (not served here).
namespace Zalvotia.Ics.PrefabricationYard.Productions.Dtos;

public class PrefabricationYardProductionTypeDto
{
    public string Name { get; set; }
}
