/*
 * Contract for CRUD over type-info records, plus an unpaged list for one part project, ordered by
 * straddle type and then beam order.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Components;

public interface IProductionComponentTypeInfoAppService : ICrudAppService<ProductionComponentTypeInfoDto, Guid,
    ProductionComponentTypeInfoGetListInput, CreateProductionComponentTypeInfoDto, UpdateProductionComponentTypeInfoDto>
{
    Task<ListResultDto<ProductionComponentTypeInfoDto>> GetAllListAsync(Guid partProjectId);
}
