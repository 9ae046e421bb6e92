/*
 * Processes setting as returned to clients: id, name, sort position.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Infos.Dtos;

public class ProductionProcessesSettingDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public int Sort { get; set; }
}
