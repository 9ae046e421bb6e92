/*
 * Read-only access to rebound records: fetches one by id or pages through them, filtered by an
 * optional component and ordered by test time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Rebounds.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Rebounds;

public class ProductionReboundRecordAppService : ProductionAppService, IProductionReboundRecordAppService
{
    private readonly IRepository<ProductionReboundRecord, Guid> _repository;

    public ProductionReboundRecordAppService(IRepository<ProductionReboundRecord, Guid> repository)
    {
        _repository = repository;
    }

    public async Task<ProductionReboundRecordDto> GetAsync(Guid id)
    {
        // An unknown id makes the repository's GetAsync throw instead of returning null.
        return ObjectMapper.Map<ProductionReboundRecord, ProductionReboundRecordDto>(await _repository.GetAsync(id));
    }

    public async Task<PagedResultDto<ProductionReboundRecordDto>> GetListAsync(ProductionReboundRecordGetListInput input)
    {
        // A null ComponentId keeps every record.
        var query = (await _repository.GetQueryableAsync())
            .Where(x => input.ComponentId == null || x.ComponentId == input.ComponentId).OrderBy(x => x.TestTime);
        // Total is counted before Skip and Take: 12 matches with SkipCount 10 and MaxResultCount
        // 10 give 2 items and totalCount 12.
        var totalCount = await query.CountAsync();
        var list = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<ProductionReboundRecordDto>(totalCount,
            list.Select(ObjectMapper.Map<ProductionReboundRecord, ProductionReboundRecordDto>).ToList());
    }
}
