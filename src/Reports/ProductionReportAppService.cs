/*
 * Builds production reports from component rows and from the pedestal list of
 * IPrefabricationYardPedestalAppService. Every report loads the matching components into memory
 * and groups, counts and sums there, using GetComponentsAsync (all components or one project) or
 * GetCurrentComponentsAsync (components on a pedestal not yet in storage). Completion means an
 * in-storage time is set; window reports test it within a half-open range [from, to) through
 * Completed, taking StartDate inclusive and EndDate exclusive. Groups are ordered by their key
 * tuple element by element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.PrefabricationYard.Pedestals;
using Zalvotia.Ics.PrefabricationYard.Pedestals.Dtos;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Reports.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Reports;

public class ProductionReportAppService : ProductionAppService, IProductionReportAppService
{
    private readonly IRepository<ProductionComponent, Guid> _componentRepository;
    private readonly IPrefabricationYardPedestalAppService _pedestalService;

    public ProductionReportAppService(IRepository<ProductionComponent, Guid> componentRepository,
        IPrefabricationYardPedestalAppService pedestalService)
    {
        _componentRepository = componentRepository;
        _pedestalService = pedestalService;
    }

    public async Task<ListResultDto<ProductionPedestalDto>> GetPedestalListAsync(Guid groupId)
    {
        var pedestals = (await _pedestalService.GetAllListAsync()).Items.Where(x => x.GroupId == groupId);
        var current = await GetCurrentComponentsAsync();
        return new ListResultDto<ProductionPedestalDto>(pedestals.Select(x =>
        {
            // The occupant is a current component on this pedestal; with none the two component
            // fields stay null, and with several, whichever the query returned first is shown.
            var component = current.FirstOrDefault(c => c.PedestalId == x.Id);
            return new ProductionPedestalDto { Id = x.Id, Name = x.Name, ComponentId = component?.Id, ComponentNo = component?.No };
        }).ToList());
    }

    public async Task<ListResultDto<ProductionTimeCountReportDto>> GetPedestalMonthlyCountListAsync(string type)
    {
        // Only components with a pedestal and a plan time count; a null or empty type keeps every
        // type.
        var list = await (await _componentRepository.GetQueryableAsync())
            .Where(x => x.PedestalId != null && x.PlanTime != null && (string.IsNullOrEmpty(type) || x.Type == type))
            .ToListAsync();
        // Plan times are bucketed by month start, so 3 and 28 March both fall under 1 March;
        // months with no components produce no entry.
        return new ListResultDto<ProductionTimeCountReportDto>(list
            .GroupBy(x => new DateTime(x.PlanTime.Value.Year, x.PlanTime.Value.Month, 1))
            .OrderBy(g => g.Key)
            .Select(g => new ProductionTimeCountReportDto { Time = g.Key, Count = g.Count() })
            .ToList());
    }

    public Task<ListResultDto<ProductionPedestalAreaReportDto>> GetPedestalAreaReportAsync(Guid areaId)
    {
        // Groups the area's pedestals by group id and name.
        return CountPedestalsAsync(x => x.AreaId == areaId, x => (x.GroupId, x.GroupName));
    }

    public Task<ListResultDto<ProductionPedestalAreaReportDto>> GetProductionPedestalCountListAsync()
    {
        // Takes every pedestal and groups by area id and name.
        return CountPedestalsAsync(x => true, x => (x.AreaId, x.AreaName));
    }

    public async Task<ListResultDto<ProjectProgressDto>> GetProjectProgressListAsync()
    {
        var list = await GetComponentsAsync(null);
        // Progress is the in-storage share as a percentage: 3 of 8 gives 37.5; a group always has
        // a member, so the division never sees zero.
        return new ListResultDto<ProjectProgressDto>(list
            .GroupBy(x => (x.ProjectName, x.ProjectId))
            .OrderBy(g => g.Key)
            .Select(g => new ProjectProgressDto
            {
                ProjectId = g.Key.ProjectId,
                ProjectName = g.Key.ProjectName,
                AllCount = g.Count(),
                CompletedCount = g.Count(x => x.InStorageTime != null),
                Progress = g.Count(x => x.InStorageTime != null) * 100.0 / g.Count()
            })
            .ToList());
    }

    public async Task<ListResultDto<ProjectCountListDto>> GetProjectCountListAsync(ProjectCountListRequestDto input)
    {
        var list = await GetComponentsAsync(input.ProjectId);
        // CurrentCount counts components in storage and not yet out; PlanCount those with a plan
        // time. A null ProjectId reports on every project.
        return new ListResultDto<ProjectCountListDto>(list
            .GroupBy(x => (x.ProjectName, x.ProjectId, x.UnitProjectName, x.UnitProjectId, x.PartProjectName, x.PartProjectId, x.StraddleType))
            .OrderBy(g => g.Key)
            .Select(g => new ProjectCountListDto
            {
                ProjectId = g.Key.ProjectId,
                ProjectName = g.Key.ProjectName,
                UnitProjectId = g.Key.UnitProjectId,
                UnitProjectName = g.Key.UnitProjectName,
                PartProjectId = g.Key.PartProjectId,
                PartProjectName = g.Key.PartProjectName,
                StraddleType = g.Key.StraddleType,
                Progress = g.Count(x => x.InStorageTime != null) * 100.0 / g.Count(),
                AllCount = g.Count(),
                PlanCount = g.Count(x => x.PlanTime != null),
                InStorageCount = g.Count(x => x.InStorageTime != null),
                OutStorageCount = g.Count(x => x.OutStorageTime != null),
                CurrentCount = g.Count(x => x.InStorageTime != null && x.OutStorageTime == null)
            })
            .ToList());
    }

    public async Task<GetTotlaCountDto> GetTotlaCountAsync()
    {
        var list = await GetComponentsAsync(null);
        // Completed means an in-storage time is set, whether or not the component later left
        // storage; the volume sums only those.
        var completed = list.Where(x => x.InStorageTime != null).ToList();
        return new GetTotlaCountDto
        {
            AllCount = list.Count,
            CompletedCount = completed.Count,
            CompletedCubicMeter = completed.Sum(x => x.CubicMeter)
        };
    }

    public async Task<List<ProductionReportMonthlyDto>> GetMonthlyListAsync(ProductionReportMonthlyRequestDto input)
    {
        var list = await GetComponentsAsync(input.ProjectId);
        // PlanCount uses MonthlyPlanTime while CompletedCount uses InStorageTime, both inside
        // [StartDate, EndDate); a group with neither still appears with zeros.
        return list
            .GroupBy(x => (x.ProjectName, x.ProjectId, x.UnitProjectName, x.UnitProjectId, x.StraddleType, x.BeamOrder))
            .OrderBy(g => g.Key)
            .Select(g => new ProductionReportMonthlyDto
            {
                ProjectName = g.Key.ProjectName,
                UnitProjectName = g.Key.UnitProjectName,
                StraddleType = g.Key.StraddleType,
                BeamOrder = g.Key.BeamOrder,
                PlanCount = g.Count(x => x.MonthlyPlanTime >= input.StartDate && x.MonthlyPlanTime < input.EndDate),
                CompletedCount = Completed(g, input.StartDate, input.EndDate).Count()
            })
            .ToList();
    }

    public async Task<List<ProductionReportProgressDto>> GetProgressListAsync(ProductionReportMonthlyRequestDto input)
    {
        var list = await GetComponentsAsync(input.ProjectId);
        // LastCount covers every completion before StartDate, using DateTime.MinValue as the lower
        // bound; NowCount uses PlanTime in the window; CubicMeter is read from the group's first
        // component only.
        return list
            .GroupBy(x => (x.ProjectName, x.ProjectId, x.UnitProjectName, x.UnitProjectId, x.BeamOrder))
            .OrderBy(g => g.Key)
            .Select(g => new ProductionReportProgressDto
            {
                ProjectName = g.Key.ProjectName,
                UnitProjectName = g.Key.UnitProjectName,
                BeamOrder = g.Key.BeamOrder,
                CubicMeter = g.First().CubicMeter,
                TotelCount = g.Count(),
                LastCount = Completed(g, DateTime.MinValue, input.StartDate).Count(),
                NowCount = g.Count(x => x.PlanTime >= input.StartDate && x.PlanTime < input.EndDate),
                NowCompleteCount = Completed(g, input.StartDate, input.EndDate).Count()
            })
            .ToList();
    }

    public async Task<List<ProductionReportMonthlyStatementDto>> GetMonthlyStatementListAsync(ProductionReportMonthlyRequestDto input)
    {
        var list = await GetComponentsAsync(input.ProjectId);
        // The day count is the window length rounded to the nearest whole number: 1 March to 1
        // April gives 31 daily buckets. An EndDate before StartDate gives a negative count, which
        // Enumerable.Range rejects.
        var days = Convert.ToInt32((input.EndDate - input.StartDate).TotalDays);
        return list
            .GroupBy(x => (x.ProjectName, x.ProjectId, x.UnitProjectName, x.UnitProjectId, x.StraddleType, x.BeamOrder))
            .OrderBy(g => g.Key)
            .Select(g =>
            {
                // Daily buckets slice this window-limited list: with a whole-day window their sum
                // equals TotalCompleted, and a bucket reaching past EndDate adds nothing.
                var done = Completed(g, input.StartDate, input.EndDate).ToList();
                // Bucket d spans StartDate plus d days up to plus d+1 days, so bucket 0 of a 1
                // March window counts completions on 1 March.
                return new ProductionReportMonthlyStatementDto
                {
                    ProjectId = g.Key.ProjectId,
                    ProjectName = g.Key.ProjectName,
                    UnitProjectId = g.Key.UnitProjectId,
                    UnitProjectName = g.Key.UnitProjectName,
                    StraddleType = g.Key.StraddleType,
                    BeamOrder = g.Key.BeamOrder,
                    CubicMeter = g.First().CubicMeter,
                    CompletedList = Enumerable.Range(0, days)
                        .Select(d => Completed(done, input.StartDate.AddDays(d), input.StartDate.AddDays(d + 1)).Count())
                        .ToList(),
                    TotalCompleted = done.Count,
                    TotalCubicMeter = done.Sum(x => x.CubicMeter)
                };
            })
            .ToList();
    }

    public async Task<List<ProductionReportYearlyStatementDto>> GetYearlyStatementListAsync(ProductionReportMonthlyRequestDto input)
    {
        var list = await GetComponentsAsync(input.ProjectId);
        // Counts month steps from StartDate that still fall before EndDate: 1 January to 1 January
        // of the next year gives 12, 15 January to 20 March gives 3, and an EndDate not after
        // StartDate gives 0.
        var months = 0;
        while (input.StartDate.AddMonths(months) < input.EndDate)
        {
            months++;
        }
        return list
            .GroupBy(x => (x.StraddleType, x.BeamOrder))
            .OrderBy(g => g.Key)
            .Select(g =>
            {
                // Monthly buckets come from this window-limited list, so a last bucket running
                // past EndDate, as the third one for 15 January to 20 March does, counts nothing
                // beyond it.
                var done = Completed(g, input.StartDate, input.EndDate).ToList();
                return new ProductionReportYearlyStatementDto
                {
                    StraddleType = g.Key.StraddleType,
                    BeamOrder = g.Key.BeamOrder,
                    CubicMeter = g.First().CubicMeter,
                    LastCount = Completed(g, DateTime.MinValue, input.StartDate).Count(),
                    CompletedList = Enumerable.Range(0, months)
                        .Select(n => Completed(done, input.StartDate.AddMonths(n), input.StartDate.AddMonths(n + 1)).Count())
                        .ToList(),
                    TotalCompleted = done.Count,
                    TotalCubicMeter = done.Sum(x => x.CubicMeter),
                    AllCount = g.Count()
                };
            })
            .ToList();
    }

    private async Task<List<ProductionComponent>> GetComponentsAsync(Guid? projectId)
    {
        // A null projectId returns every component; the whole result is loaded for in-memory
        // grouping.
        return await (await _componentRepository.GetQueryableAsync())
            .Where(x => projectId == null || x.ProjectId == projectId)
            .ToListAsync();
    }

    private async Task<List<ProductionComponent>> GetCurrentComponentsAsync()
    {
        // A component counts as occupying its pedestal from assignment until its in-storage time
        // is set.
        return await (await _componentRepository.GetQueryableAsync())
            .Where(x => x.PedestalId != null && x.InStorageTime == null)
            .ToListAsync();
    }

    /// <summary>
    /// The filter and key let the area and whole-yard reports share one path; occupancy is matched
    /// by pedestal id against current components.
    /// </summary>
    private async Task<ListResultDto<ProductionPedestalAreaReportDto>> CountPedestalsAsync(
        Func<PrefabricationYardPedestalDto, bool> filter, Func<PrefabricationYardPedestalDto, (Guid Id, string Name)> key)
    {
        var pedestals = (await _pedestalService.GetAllListAsync()).Items.Where(filter);
        var used = (await GetCurrentComponentsAsync()).Select(x => x.PedestalId).ToList();
        // Each pedestal is counted once even if several current components point at it, since
        // UsedCount counts pedestals, not components.
        return new ListResultDto<ProductionPedestalAreaReportDto>(pedestals
            .GroupBy(key)
            .Select(g => new ProductionPedestalAreaReportDto
            {
                Id = g.Key.Id,
                Name = g.Key.Name,
                PedestalCount = g.Count(),
                UsedCount = g.Count(x => used.Contains(x.Id))
            })
            .ToList());
    }

    private static IEnumerable<ProductionComponent> Completed(IEnumerable<ProductionComponent> list, DateTime from, DateTime to)
    {
        // Half-open range: a component stored exactly at the to time belongs to the next bucket,
        // and one with no in-storage time matches no range.
        return list.Where(x => x.InStorageTime >= from && x.InStorageTime < to);
    }
}
