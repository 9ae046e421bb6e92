/*
 * Reads records from the repository, either one by id or as a page filtered by component and
 * ordered by test time, and maps each to its data shape. The total counts the whole filtered query
 * before paging, so it covers every match and not just the page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.SteelBars.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.SteelBars;

public class ProductionSteelBarRecordAppService : ProductionAppService, IProductionSteelBarRecordAppService
{
    private readonly IRepository<ProductionSteelBarRecord, Guid> _repository;

    public ProductionSteelBarRecordAppService(IRepository<ProductionSteelBarRecord, Guid> repository)
    {
        _repository = repository;
    }

    public async Task<ProductionSteelBarRecordDto> GetAsync(Guid id)
    {
        return ObjectMapper.Map<ProductionSteelBarRecord, ProductionSteelBarRecordDto>(await _repository.GetAsync(id));
    }

    public async Task<PagedResultDto<ProductionSteelBarRecordDto>> GetListAsync(ProductionSteelBarRecordGetListInput input)
    {
        // A null ComponentId makes the condition true for every row, so all components are listed.
        var query = (await _repository.GetQueryableAsync())
            .Where(x => input.ComponentId == null || x.ComponentId == input.ComponentId).OrderBy(x => x.TestTime);
        var totalCount = await query.CountAsync();
        // SkipCount 20 with MaxResultCount 10 returns rows 21 to 30 in test-time order.
        var list = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<ProductionSteelBarRecordDto>(totalCount,
            list.Select(ObjectMapper.Map<ProductionSteelBarRecord, ProductionSteelBarRecordDto>).ToList());
    }
}
