/*
 * Read-only contract for the records: fetch one by id, or a page of them with a total count,
 * optionally for one component only.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.SteelBars.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.SteelBars;

public interface IProductionSteelBarRecordAppService : IApplicationService
{
    Task<ProductionSteelBarRecordDto> GetAsync(Guid id);

    Task<PagedResultDto<ProductionSteelBarRecordDto>> GetListAsync(ProductionSteelBarRecordGetListInput input);
}
