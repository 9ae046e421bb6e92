/*
 * Sets and clears plan times on production components in batches. Every method except the
 * beam-order one passes a lambda to ChangeAsync, which loads the listed ids, applies the lambda
 * and saves them all together. The beam-order method selects its own components instead of taking
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Components;

public class ProductionPlanAppService : ProductionAppService, IProductionPlanAppService
{
    private readonly IRepository<ProductionComponent, Guid> _repository;

    public ProductionPlanAppService(IRepository<ProductionComponent, Guid> repository)
    {
        _repository = repository;
    }

    public Task DeleteManyMonthlyPlanAsync(Guid[] ids)
    {
        return ChangeAsync(ids, x => x.MonthlyPlanTime = null);
    }

    public Task DeleteManyPlanAsync(Guid[] ids)
    {
        // Clears the same three fields that SubmitPlanAsync sets.
        return ChangeAsync(ids, x => (x.PlanTime, x.PlanRemark, x.PedestalId) = (null, null, null));
    }

    public Task DeleteManyWeeklyPlanAsync(Guid[] ids)
    {
        return ChangeAsync(ids, x => x.WeeklyPlanTime = null);
    }

    public Task SubmitMonthlyPlanAsync(SubmitMonthlyPlanInputDto input)
    {
        return ChangeAsync(input.Ids, x => x.MonthlyPlanTime = input.Time);
    }

    public Task SubmitPlanAsync(SubmitPlanInputDto input)
    {
        return ChangeAsync(input.Ids, x => (x.PlanTime, x.PlanRemark, x.PedestalId) = (input.Time, input.Remark, input.PedestalId));
    }

    public Task SubmitWeeklyPlanAsync(SubmitWeeklyPlanInputDto input)
    {
        return ChangeAsync(input.Ids, x => x.WeeklyPlanTime = input.Time);
    }

    public async Task SubmitBeamOrderMonthlyPlanAsync(SubmitBeamOrderMonthlyPlanInputDto input)
    {
        // Picks unplanned components of one unit project, straddle type and beam order in No
        // order, up to Count. With Count 3 and only 2 unplanned, both get the time; components
        // that already have a monthly plan are filtered out.
        var list = await (await _repository.GetQueryableAsync())
            .Where(x => x.UnitProjectId == input.UnitProjectId && x.StraddleType == input.StraddleType &&
                        x.BeamOrder == input.BeamOrder && x.MonthlyPlanTime == null)
            .OrderBy(x => x.No).Take(input.Count).ToListAsync();
        list.ForEach(x => x.MonthlyPlanTime = input.Time);
        await _repository.UpdateManyAsync(list);
    }

    private async Task ChangeAsync(IEnumerable<Guid> ids, Action<ProductionComponent> change)
    {
        // Unknown or repeated ids add nothing, and an empty id list loads and saves no components.
        var list = await (await _repository.GetQueryableAsync()).Where(x => ids.Contains(x.Id)).ToListAsync();
        list.ForEach(change);
        await _repository.UpdateManyAsync(list);
    }
}
