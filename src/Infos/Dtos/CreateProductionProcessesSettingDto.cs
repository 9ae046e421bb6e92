/*
 * Input for creating a processes setting; Sort sets its list position.
 */
namespace Zalvotia.Ics.Production.Infos.Dtos;

public class CreateProductionProcessesSettingDto
{
    public string Name { get; set; }

    public int Sort { get; set; }
}
