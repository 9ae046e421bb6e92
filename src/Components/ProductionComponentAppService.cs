/*
 * Serves production components through ABP's CRUD base, plus stage and report operations over the
 * same repository. Each stage Submit goes through the single-id ChangeAsync, which loads the
 * entity, applies a lambda that sets the stage fields and saves it. Each Delete goes through the
 * array overload, which loads every matching id, applies a lambda that nulls the same fields and
 * saves them all together. The reports load components through GetTypeListAsync and count in
 * memory, and CountByDay turns one time field into daily totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.PrefabricationYard.Productions.Dtos;
using Zalvotia.Ics.ProjectManagement.Parts.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Components;

public class ProductionComponentAppService : CrudAppService<ProductionComponent, ProductionComponentDto, Guid,
    ProductionComponentGetListInput, CreateProductionComponentDto, UpdateProductionComponentDto>,
    IProductionComponentAppService
{
    public ProductionComponentAppService(IRepository<ProductionComponent, Guid> repository) : base(repository)
    {
    }

    /// <summary>
    /// Used by the CRUD list and by GetBeamOrderListAsync. Each null or empty filter makes its
    /// condition true inside the query, so an empty input returns every component, ordered by No.
    /// </summary>
    protected override async Task<IQueryable<ProductionComponent>> CreateFilteredQueryAsync(ProductionComponentGetListInput input)
    {
        var query = await Repository.GetQueryableAsync();
        return query
            .Where(x => input.ProjectId == null || x.ProjectId == input.ProjectId)
            .Where(x => input.UnitProjectId == null || x.UnitProjectId == input.UnitProjectId)
            .Where(x => input.PartProjectId == null || x.PartProjectId == input.PartProjectId)
            .Where(x => string.IsNullOrEmpty(input.StraddleType) || x.StraddleType == input.StraddleType)
            .Where(x => string.IsNullOrEmpty(input.BeamOrder) || x.BeamOrder == input.BeamOrder)
            .OrderBy(x => x.No);
    }

    public async Task<IEnumerable<PrefabricationYardProductionTypeDto>> GetComponentTypeListAsync()
    {
        var types = await (await Repository.GetQueryableAsync()).Select(x => x.Type).Distinct().OrderBy(x => x).ToListAsync();
        return types.Select(x => new PrefabricationYardProductionTypeDto { Name = x }).ToList();
    }

    public Task SubmitPlanAsync(Guid id, DateTime time, string remark, Guid? pedestalId)
    {
        // The tuple assignment sets the three plan fields together, and DeletePlanAsync nulls the
        // same three.
        return ChangeAsync(id, x => (x.PlanTime, x.PlanRemark, x.PedestalId) = (time, remark, pedestalId));
    }

    public Task DeletePlanAsync(Guid[] ids)
    {
        return ChangeAsync(ids, x => (x.PlanTime, x.PlanRemark, x.PedestalId) = (null, null, null));
    }

    public Task SubmitMonthlyPlanAsync(Guid id, DateTime time)
    {
        return ChangeAsync(id, x => x.MonthlyPlanTime = time);
    }

    public Task SubmitInStorageAsync(Guid id, DateTime time, string remark, Guid? pedestalId)
    {
        // Only the time, remark and pedestal are set here. StorageId and GantryId are left
        // unchanged, unlike in ProductionInStorageAppService.SubmitAsync.
        return ChangeAsync(id, x => (x.InStorageTime, x.InStorageRemark, x.InStoragePedestalId) = (time, remark, pedestalId));
    }

    public Task DeleteInStorageAsync(Guid[] ids)
    {
        return ChangeAsync(ids, x => (x.InStorageTime, x.InStorageRemark, x.InStoragePedestalId) = (null, null, null));
    }

    public Task SubmitOutStorageAsync(Guid id, DateTime time, string remark)
    {
        return ChangeAsync(id, x => (x.OutStorageTime, x.OutStorageRemark) = (time, remark));
    }

    public Task DeleteOutStorageAsync(Guid[] ids)
    {
        return ChangeAsync(ids, x => (x.OutStorageTime, x.OutStorageRemark) = (null, null));
    }

    public Task SubmitSprayCuringStartAsync(Guid id, DateTime time)
    {
        return ChangeAsync(id, x => x.SprayCuringTime = time);
    }

    public Task SubmitSprayCuringEndAsync(Guid id, DateTime time)
    {
        return ChangeAsync(id, x => x.SprayCuringEndTime = time);
    }

    public async Task<ProductionComponentAllCountReportDto> GetCountReportListAsync(string type)
    {
        // All four counts come from one in-memory list and are independent. For 10 components of
        // which 6 are planned and 4 stored, AllCount is 10, PlanCount is 6 and InStorageCount is
        // 4.
        var list = await GetTypeListAsync(type);
        return new ProductionComponentAllCountReportDto
        {
            AllCount = list.Count,
            PlanCount = list.Count(x => x.PlanTime != null),
            InStorageCount = list.Count(x => x.InStorageTime != null),
            OutStorageCount = list.Count(x => x.OutStorageTime != null)
        };
    }

    public async Task<ListResultDto<ProductionComponentTimeCountReportDto>> GetPlanReportListAsync(string type)
    {
        return CountByDay((await GetTypeListAsync(type)).Select(x => x.PlanTime));
    }

    public async Task<ListResultDto<ProductionComponentTimeCountReportDto>> GetInStorageReportListAsync(string type)
    {
        return CountByDay((await GetTypeListAsync(type)).Select(x => x.InStorageTime));
    }

    public async Task<ListResultDto<InStorageCountReportDto>> GetInStorageCountReportAsync()
    {
        // A component counts as in storage once it is stored and not yet taken out. Only the
        // StorageId values are loaded, then grouped in memory, and null ids form their own group.
        var storageIds = await (await Repository.GetQueryableAsync())
            .Where(x => x.InStorageTime != null && x.OutStorageTime == null).Select(x => x.StorageId).ToListAsync();
        return new ListResultDto<InStorageCountReportDto>(storageIds.GroupBy(x => x)
            .Select(g => new InStorageCountReportDto { StorageId = g.Key, Count = g.Count() }).ToList());
    }

    public async Task<PagedResultDto<ProductionComponentBeamOrderDto>> GetBeamOrderListAsync(ProductionComponentGetListInput input)
    {
        // All filtered components are loaded and grouped in memory. The groups come in the order
        // their first member appears in the list ordered by No.
        var groups = (await (await CreateFilteredQueryAsync(input)).ToListAsync())
            .GroupBy(x => (x.StraddleType, x.BeamOrder))
            .Select(g => new ProductionComponentBeamOrderDto
            {
                StraddleType = g.Key.StraddleType,
                BeamOrder = g.Key.BeamOrder,
                AllCount = g.Count(),
                MonthlyPlanCount = g.Count(x => x.MonthlyPlanTime != null)
            }).ToList();
        // Paging applies to the groups: with 5 groups, SkipCount 2 and MaxResultCount 2 return
        // groups 3 and 4, with a total of 5.
        return new PagedResultDto<ProductionComponentBeamOrderDto>(groups.Count, groups.Skip(input.SkipCount).Take(input.MaxResultCount).ToList());
    }

    public Task CreateListAsync(List<CreateProductionComponentDto> input)
    {
        // Maps each DTO to a new entity and inserts them all in one repository call.
        return Repository.InsertManyAsync(input.Select(ObjectMapper.Map<CreateProductionComponentDto, ProductionComponent>));
    }

    public async Task<ListResultDto<string>> GetAllStraddleTypeListAsync(GetAllStraddleTypeListInputDto input)
    {
        // A null PartProjectId lists straddle types across all part projects; duplicates collapse
        // and the database does the sorting.
        var query = (await Repository.GetQueryableAsync())
            .Where(x => input.PartProjectId == null || x.PartProjectId == input.PartProjectId);
        return new ListResultDto<string>(await query.Select(x => x.StraddleType).Distinct().OrderBy(x => x).ToListAsync());
    }

    public async Task<ListResultDto<string>> GetAllBeamOrderListAsync(GetAllBeamOrderListInputDto input)
    {
        // Filters by part project and then by straddle type, skipping each filter when it is
        // unset.
        var query = (await Repository.GetQueryableAsync())
            .Where(x => input.PartProjectId == null || x.PartProjectId == input.PartProjectId)
            .Where(x => string.IsNullOrEmpty(input.StraddleType) || x.StraddleType == input.StraddleType);
        return new ListResultDto<string>(await query.Select(x => x.BeamOrder).Distinct().OrderBy(x => x).ToListAsync());
    }

    /// <summary>
    /// Repository.GetAsync throws when the id is not found, so a Submit on an unknown component
    /// fails before anything changes.
    /// </summary>
    private async Task ChangeAsync(Guid id, Action<ProductionComponent> change)
    {
        var component = await Repository.GetAsync(id);
        change(component);
        await Repository.UpdateAsync(component);
    }

    private async Task ChangeAsync(Guid[] ids, Action<ProductionComponent> change)
    {
        // Ids with no matching row are skipped, and a repeated id matches its row only once.
        var list = await (await Repository.GetQueryableAsync()).Where(x => ids.Contains(x.Id)).ToListAsync();
        list.ForEach(change);
        await Repository.UpdateManyAsync(list);
    }

    private async Task<List<ProductionComponent>> GetTypeListAsync(string type)
    {
        // A null or empty type selects every component. The result is a loaded list, which
        // GetCountReportListAsync counts four times without running new queries.
        return await (await Repository.GetQueryableAsync()).Where(x => string.IsNullOrEmpty(type) || x.Type == type).ToListAsync();
    }

    private static ListResultDto<ProductionComponentTimeCountReportDto> CountByDay(IEnumerable<DateTime?> times)
    {
        // Drops nulls, groups by calendar date and sorts by day. Times of 08:00 and 17:30 on one
        // day and 09:00 on the next give counts of 2 and 1.
        return new ListResultDto<ProductionComponentTimeCountReportDto>(times.Where(x => x != null)
            .GroupBy(x => x.Value.Date).OrderBy(g => g.Key)
            .Select(g => new ProductionComponentTimeCountReportDto { Time = g.Key, Count = g.Count() }).ToList());
    }
}
