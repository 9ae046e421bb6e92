/*
 * Serves type-info records through the CRUD base, filtering by part project and ordering by
 * straddle type and then beam order. GetAllListAsync reuses that same filter with a fixed part
 * project and returns every match without paging.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Components;

public class ProductionComponentTypeInfoAppService : CrudAppService<ProductionComponentTypeInfo, ProductionComponentTypeInfoDto, Guid,
    ProductionComponentTypeInfoGetListInput, CreateProductionComponentTypeInfoDto, UpdateProductionComponentTypeInfoDto>,
    IProductionComponentTypeInfoAppService
{
    public ProductionComponentTypeInfoAppService(IRepository<ProductionComponentTypeInfo, Guid> repository) : base(repository)
    {
    }

    protected override async Task<IQueryable<ProductionComponentTypeInfo>> CreateFilteredQueryAsync(ProductionComponentTypeInfoGetListInput input)
    {
        var query = await Repository.GetQueryableAsync();
        // A null PartProjectId matches every record; this ordering also sets the order of
        // GetAllListAsync.
        return query.Where(x => input.PartProjectId == null || x.PartProjectId == input.PartProjectId)
            .OrderBy(x => x.StraddleType).ThenBy(x => x.BeamOrder);
    }

    public async Task<ListResultDto<ProductionComponentTypeInfoDto>> GetAllListAsync(Guid partProjectId)
    {
        // Builds a filter input in place so this list shares the CRUD filter and ordering, then
        // maps each entity to its DTO in memory.
        var list = await (await CreateFilteredQueryAsync(new ProductionComponentTypeInfoGetListInput { PartProjectId = partProjectId })).ToListAsync();
        return new ListResultDto<ProductionComponentTypeInfoDto>(list.Select(ObjectMapper.Map<ProductionComponentTypeInfo, ProductionComponentTypeInfoDto>).ToList());
    }
}
