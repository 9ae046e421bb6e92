/*
 * Contract for inspection CRUD, using one DTO for both create and update. It adds lookups for a
 * component's earliest inspection, a paged list joined to component details, and one inspection by
 * component and type with a blank default.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Enums;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Components;

public interface IProductionInspectionAppService : ICrudAppService<ProductionInspectionDto, Guid,
    ProductionInspectionGetListInput, CreateUpdateProductionInspectionDto, CreateUpdateProductionInspectionDto>
{
    Task<ProductionInspectionDto> GetFirstAsync(Guid componentId);

    Task<PagedResultDto<ProductionInspectionInfoDto>> GetInfoListAsync(ProductionInspectionGetListInput input);

    Task<ProductionInspectionDto> GetDefaultAsync(Guid id, ProductionInspectionType it);
}
