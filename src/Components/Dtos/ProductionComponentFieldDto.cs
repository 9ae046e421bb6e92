/*
 * Pairs a property name of the create DTO with its localized display name.
 */
namespace Zalvotia.Ics.Production.Components.Dtos;

public class ProductionComponentFieldDto
{
    public string Name { get; set; }

    public string DisplayName { get; set; }
}
