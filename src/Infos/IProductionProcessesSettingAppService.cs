/*
 * Processes setting CRUD contract with separate create and update DTOs and no operations beyond
 * the standard ones.
 */
using System;
using Zalvotia.Ics.Production.Infos.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Infos;

public interface IProductionProcessesSettingAppService : ICrudAppService<ProductionProcessesSettingDto, Guid,
    ProductionProcessesSettingGetListInput, CreateProductionProcessesSettingDto, UpdateProductionProcessesSettingDto>
{
}
