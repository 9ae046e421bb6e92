/*
 * Read-only rebound record contract: fetch one record by id, or a page optionally limited to one
 * component.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Rebounds.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Rebounds;

public interface IProductionReboundRecordAppService : IApplicationService
{
    Task<ProductionReboundRecordDto> GetAsync(Guid id);

    Task<PagedResultDto<ProductionReboundRecordDto>> GetListAsync(ProductionReboundRecordGetListInput input);
}
