/*
 * Area type as returned to clients: Guid id plus name.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Infos.Dtos;

public class ProductionAreaTypeDto : EntityDto<Guid>
{
    public string Name { get; set; }
}
