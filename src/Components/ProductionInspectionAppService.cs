/*
 * Serves inspection records through the CRUD base and uses the component repository only to add
 * component details to the info list. Lists filter by component and type and are ordered by time.
 * GetFirstAsync picks a component's earliest inspection, and GetDefaultAsync returns the record of
 * one type or an unsaved blank.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Enums;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Components;

public class ProductionInspectionAppService : CrudAppService<ProductionInspection, ProductionInspectionDto, Guid,
    ProductionInspectionGetListInput, CreateUpdateProductionInspectionDto, CreateUpdateProductionInspectionDto>,
    IProductionInspectionAppService
{
    private readonly IRepository<ProductionComponent, Guid> _componentRepository;

    public ProductionInspectionAppService(IRepository<ProductionInspection, Guid> repository,
        IRepository<ProductionComponent, Guid> componentRepository) : base(repository)
    {
        _componentRepository = componentRepository;
    }

    protected override async Task<IQueryable<ProductionInspection>> CreateFilteredQueryAsync(ProductionInspectionGetListInput input)
    {
        var query = await Repository.GetQueryableAsync();
        // Each null filter is skipped, so an empty input lists all inspections, ordered by time.
        return query
            .Where(x => input.ComponentId == null || x.ComponentId == input.ComponentId)
            .Where(x => input.Type == null || x.Type == input.Type)
            .OrderBy(x => x.Time);
    }

    public async Task<ProductionInspectionDto> GetFirstAsync(Guid componentId)
    {
        // Takes the earliest inspection by Time across all types, and returns null when the
        // component has none.
        var inspection = await (await Repository.GetQueryableAsync())
            .Where(x => x.ComponentId == componentId).OrderBy(x => x.Time).FirstOrDefaultAsync();
        return inspection == null ? null : ObjectMapper.Map<ProductionInspection, ProductionInspectionDto>(inspection);
    }

    public async Task<PagedResultDto<ProductionInspectionInfoDto>> GetInfoListAsync(ProductionInspectionGetListInput input)
    {
        // An inner join on the component id, so inspections whose component row is missing drop
        // out of both the count and the page.
        var query = (await CreateFilteredQueryAsync(input))
            .Join(await _componentRepository.GetQueryableAsync(), x => x.ComponentId, x => x.Id, (inspection, component) => new { inspection, component });
        // Counting happens before Skip and Take, so the total covers every match and not just the
        // page.
        var totalCount = await query.CountAsync();
        var items = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<ProductionInspectionInfoDto>(totalCount, items.Select(x =>
        {
            // The inspection fields map through ObjectMapper; the three component fields are
            // copied in afterwards.
            var info = ObjectMapper.Map<ProductionInspection, ProductionInspectionInfoDto>(x.inspection);
            info.No = x.component.No;
            info.StraddleType = x.component.StraddleType;
            info.BeamOrder = x.component.BeamOrder;
            return info;
        }).ToList());
    }

    public async Task<ProductionInspectionDto> GetDefaultAsync(Guid id, ProductionInspectionType it)
    {
        var inspection = await (await Repository.GetQueryableAsync()).FirstOrDefaultAsync(x => x.ComponentId == id && x.Type == it);
        // When no record exists, the new DTO holds only the component id and type, with an empty
        // Id, a default Time and IsQualified false.
        return inspection == null
            ? new ProductionInspectionDto { ComponentId = id, Type = it }
            : ObjectMapper.Map<ProductionInspection, ProductionInspectionDto>(inspection);
    }
}
