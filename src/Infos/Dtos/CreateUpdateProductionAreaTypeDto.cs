/*
 * Create and update input for an area type: just its name.
 */
namespace Zalvotia.Ics.Production.Infos.Dtos;

public class CreateUpdateProductionAreaTypeDto
{
    public string Name { get; set; }
}
