/*
 * Processes setting CRUD service; the base class supplies all operations and this class only
 * shapes the query behind paged lists.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Infos.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Infos;

public class ProductionProcessesSettingAppService : CrudAppService<ProductionProcessesSetting, ProductionProcessesSettingDto,
    Guid, ProductionProcessesSettingGetListInput, CreateProductionProcessesSettingDto, UpdateProductionProcessesSettingDto>,
    IProductionProcessesSettingAppService
{
    public ProductionProcessesSettingAppService(IRepository<ProductionProcessesSetting, Guid> repository) : base(repository)
    {
    }

    protected override async Task<IQueryable<ProductionProcessesSetting>> CreateFilteredQueryAsync(ProductionProcessesSettingGetListInput input)
    {
        var query = await Repository.GetQueryableAsync();
        // Null or empty Name keeps every row, else substring match; rows are ordered by Sort
        // ascending, with equal Sort values in no set order.
        return query.Where(x => string.IsNullOrEmpty(input.Name) || x.Name.Contains(input.Name)).OrderBy(x => x.Sort);
    }
}
