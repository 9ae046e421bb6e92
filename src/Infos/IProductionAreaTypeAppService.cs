/*
 * Area type CRUD contract using one DTO for both create and update, plus an unpaged list of every
 * area type.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Infos.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Infos;

public interface IProductionAreaTypeAppService : ICrudAppService<ProductionAreaTypeDto, Guid,
    ProductionAreaTypeGetListInput, CreateUpdateProductionAreaTypeDto, CreateUpdateProductionAreaTypeDto>
{
    Task<ListResultDto<ProductionAreaTypeDto>> GetAllListAsync();
}
