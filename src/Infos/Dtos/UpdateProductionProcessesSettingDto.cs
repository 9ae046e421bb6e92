/*
 * Update input for a processes setting: new name and sort position.
 */
namespace Zalvotia.Ics.Production.Infos.Dtos;

public class UpdateProductionProcessesSettingDto
{
    public string Name { get; set; }

    public int Sort { get; set; }
}
