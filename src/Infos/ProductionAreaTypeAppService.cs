/*
 * Area type CRUD service: the base class supplies get, create, update and delete, while this class
 * supplies the name filter for paged lists and an unpaged list of all area types.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Infos.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Infos;

public class ProductionAreaTypeAppService : CrudAppService<ProductionAreaType, ProductionAreaTypeDto, Guid,
    ProductionAreaTypeGetListInput, CreateUpdateProductionAreaTypeDto, CreateUpdateProductionAreaTypeDto>,
    IProductionAreaTypeAppService
{
    public ProductionAreaTypeAppService(IRepository<ProductionAreaType, Guid> repository) : base(repository)
    {
    }

    protected override async Task<IQueryable<ProductionAreaType>> CreateFilteredQueryAsync(ProductionAreaTypeGetListInput input)
    {
        var query = await Repository.GetQueryableAsync();
        // A null or empty Name matches every row; otherwise rows whose name contains the text are
        // kept, then ordered by name.
        return query.Where(x => string.IsNullOrEmpty(input.Name) || x.Name.Contains(input.Name)).OrderBy(x => x.Name);
    }

    public async Task<ListResultDto<ProductionAreaTypeDto>> GetAllListAsync()
    {
        // Loads the whole table with no paging; an empty table gives an empty list.
        var list = await (await Repository.GetQueryableAsync()).OrderBy(x => x.Name).ToListAsync();
        return new ListResultDto<ProductionAreaTypeDto>(list.Select(ObjectMapper.Map<ProductionAreaType, ProductionAreaTypeDto>).ToList());
    }
}
