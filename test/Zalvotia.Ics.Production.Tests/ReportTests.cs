/*
 * Integration tests for the production report endpoints. ReportApiFactory writes four pedestals
 * into configuration and saves five components across two projects. Each test then calls report
 * URLs through that shared class fixture and compares the results with counts worked out by hand
 * from those seeds. No test writes data, so every expected number depends only on the seed values
 * below.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.EntityFrameworkCore;
using Zalvotia.Ics.Production.Reports.Dtos;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Tests;

public class ReportApiFactory : ProductionApiFactory
{
    /// <summary>
    /// X is the Bridge project, unit and part id. P1 and P2 share group G1, and A1 is the North
    /// area.
    /// </summary>
    public static readonly Guid X = Guid.NewGuid(), P1 = Guid.NewGuid(), P2 = Guid.NewGuid(), G1 = Guid.NewGuid(), A1 = Guid.NewGuid();
    public ProductionComponent Current { get; }

    public ReportApiFactory()
    {
        var pedestals = new[] { (P1, G1, "Line 1", A1, "North"), (P2, G1, "Line 1", A1, "North"),
            (Guid.NewGuid(), Guid.NewGuid(), "Line 2", A1, "North"), (Guid.NewGuid(), Guid.NewGuid(), "Line 3", Guid.NewGuid(), "South") };
        for (var i = 0; i < pedestals.Length; i++)
        {
            var (id, group, groupName, area, areaName) = pedestals[i];
            foreach (var (key, value) in new[] { ("Id", id.ToString()), ("Name", $"P{i + 1}"), ("GroupId", group.ToString()),
                ("GroupName", groupName), ("AreaId", area.ToString()), ("AreaName", areaName) })
            {
                // The keys are indexed by array position, so pedestal i gets the name P{i+1}.
                // Index 3 is the South pedestal that is read back further down.
                Settings[$"PrefabricationYard:Pedestals:{i}:{key}"] = value;
            }
        }
        var y = Guid.NewGuid();
        // Beam fills the shared Bridge/Pier/Span, type T, 20m, B1 and 10 cubic metre defaults.
        // Each call site then overrides only the fields its expectations depend on.
        ProductionComponent Beam(string no, DateTime? planTime = null, Guid? pedestal = null, DateTime? inTime = null) => new()
        {
            ProjectId = X, ProjectName = "Bridge", UnitProjectId = X, UnitProjectName = "Pier", PartProjectId = X, PartProjectName = "Span",
            Type = "T", No = no, StraddleType = "20m", BeamOrder = "B1", CubicMeter = 10, PlanTime = planTime, PedestalId = pedestal, InStorageTime = inTime
        };
        Current = Beam("C3", new DateTime(2024, 3, 20), P2);
        // This reads the South pedestal id back from Settings, so the loop above must run first.
        // C5 goes into storage at 23:00 on March 31 and out on April 5. That puts it inside the
        // March range and gives Avenue an out-storage count of 1.
        var avenue = Beam("C5", new DateTime(2024, 3, 2), Guid.Parse(Settings["PrefabricationYard:Pedestals:3:Id"]), new DateTime(2024, 3, 31, 23, 0, 0));
        (avenue.ProjectId, avenue.ProjectName, avenue.UnitProjectId, avenue.UnitProjectName, avenue.PartProjectId, avenue.PartProjectName) = (y, "Avenue", y, "Deck", y, "Main");
        (avenue.Type, avenue.StraddleType, avenue.BeamOrder, avenue.CubicMeter, avenue.OutStorageTime) = ("U", "30m", "B2", 20, new DateTime(2024, 4, 5));
        // C2 shares P2 with C3 but is already stored on March 1. Its MonthlyPlanTime is the only
        // one inside March, giving Bridge PlanCount 1 in the monthly report.
        var c2 = Beam("C2", new DateTime(2024, 3, 5), P2, new DateTime(2024, 3, 1));
        c2.MonthlyPlanTime = new DateTime(2024, 3, 1);
        // C4 has no pedestal and is stored on April 1. The exclusive EndDate drops it from March,
        // but it counts in the yearly April slot with 20 cubic metres.
        var c4 = Beam("C4", new DateTime(2024, 1, 15), null, new DateTime(2024, 4, 1));
        (c4.MonthlyPlanTime, c4.CubicMeter) = (new DateTime(2024, 4, 1), 20);
        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ProductionDbContext>();
        db.AddRange(Beam("C1", new DateTime(2024, 2, 10), P1, new DateTime(2024, 2, 20)), c2, Current, c4, avenue);
        db.SaveChanges();
    }
}

/// <summary>
/// All tests share one factory instance through IClassFixture, so they only read the seeded data.
/// </summary>
public class ReportTests : IClassFixture<ReportApiFactory>
{
    private const string Reports = "/api/ics/production/reports";
    /// <summary>
    /// EndDate is exclusive. With this range, C2 on March 1 and C5 on March 31 count, while C4 on
    /// April 1 does not.
    /// </summary>
    private const string March = "StartDate=2024-03-01&EndDate=2024-04-01";
    private readonly ReportApiFactory _api;

    public ReportTests(ReportApiFactory api)
    {
        _api = api;
    }

    [Fact]
    public async Task Pedestals_are_used_by_their_planned_component_until_it_goes_into_storage()
    {
        // P1's C1 is already in storage, so its ComponentId is null. P2 reports C3, not the stored
        // C2.
        var list = (await _api.GetAsync<ListResultDto<ProductionPedestalDto>>($"{Reports}/pedestal-list?groupId={ReportApiFactory.G1}")).Items;
        Assert.Equal(new[] { "P1", "P2" }, list.Select(x => x.Name));
        Assert.Null(list[0].ComponentId);
        Assert.Equal((_api.Current.Id, "C3"), (list[1].ComponentId.Value, list[1].ComponentNo));

        var areas = (await _api.GetAsync<ListResultDto<ProductionPedestalAreaReportDto>>($"{Reports}/production-pedestal-count")).Items;
        Assert.Equal(new[] { "North:3:1", "South:1:0" }, areas.Select(x => $"{x.Name}:{x.PedestalCount}:{x.UsedCount}"));
        var groups = (await _api.GetAsync<ListResultDto<ProductionPedestalAreaReportDto>>($"{Reports}/pedestal-area?areaId={ReportApiFactory.A1}")).Items;
        Assert.Equal(new[] { "Line 1:2:1", "Line 2:1:0" }, groups.Select(x => $"{x.Name}:{x.PedestalCount}:{x.UsedCount}"));

        var all = (await _api.GetAsync<ListResultDto<ProductionTimeCountReportDto>>($"{Reports}/pedestal-monthly-count")).Items;
        // These totals match grouping pedestal-bound components by their PlanTime month: C1 in
        // February, then C2, C3 and C5 in March. C4 has no pedestal, and type T drops C5, leaving
        // March at 2.
        Assert.Equal(new[] { "2024-02-01:1", "2024-03-01:3" }, all.Select(x => $"{x.Time:yyyy-MM-dd}:{x.Count}"));
        var typed = (await _api.GetAsync<ListResultDto<ProductionTimeCountReportDto>>($"{Reports}/pedestal-monthly-count?type=T")).Items;
        Assert.Equal(new[] { 1, 2 }, typed.Select(x => x.Count));
    }

    [Fact]
    public async Task Project_reports_count_per_project_unit_and_part_in_name_order()
    {
        var counts = (await _api.GetAsync<ListResultDto<ProjectCountListDto>>($"{Reports}/project-count")).Items;
        // Progress is stored over all as a percentage: Bridge 3/4 gives 75. CurrentCount is in
        // minus out storage: Bridge 3−0=3 and Avenue 1−1=0.
        Assert.Equal(new[] { "Avenue/Deck/Main/30m 100:1:1:1:1:0", "Bridge/Pier/Span/20m 75:4:4:3:0:3" }, counts.Select(x =>
            $"{x.ProjectName}/{x.UnitProjectName}/{x.PartProjectName}/{x.StraddleType} {x.Progress}:{x.AllCount}:{x.PlanCount}:{x.InStorageCount}:{x.OutStorageCount}:{x.CurrentCount}"));
        var filtered = (await _api.GetAsync<ListResultDto<ProjectCountListDto>>($"{Reports}/project-count?ProjectId={ReportApiFactory.X}")).Items;
        Assert.Equal("Bridge", Assert.Single(filtered).ProjectName);

        var progress = (await _api.GetAsync<ListResultDto<ProjectProgressDto>>($"{Reports}/project-progress")).Items;
        Assert.Equal(new[] { "Avenue 1/1 100", "Bridge 3/4 75" }, progress.Select(x => $"{x.ProjectName} {x.CompletedCount}/{x.AllCount} {x.Progress}"));
        var total = await _api.GetAsync<GetTotlaCountDto>($"{Reports}/total-count");
        // Four components are stored (C1, C2, C4, C5), giving 10+10+20+20=60 cubic metres.
        Assert.Equal((5, 4, 60.0), (total.AllCount, total.CompletedCount, total.CompletedCubicMeter));
    }

    [Fact]
    public async Task Period_reports_count_from_StartDate_up_to_but_not_on_EndDate()
    {
        var monthly = await _api.GetAsync<List<ProductionReportMonthlyDto>>($"{Reports}/monthly?{March}");
        Assert.Equal(new[] { "Avenue 30mB2 0:1", "Bridge 20mB1 1:1" }, monthly.Select(x => $"{x.ProjectName} {x.StraddleType}{x.BeamOrder} {x.PlanCount}:{x.CompletedCount}"));

        var progress = await _api.GetAsync<List<ProductionReportProgressDto>>($"{Reports}/progress?{March}");
        // For Pier, LastCount 1 is C1, stored before the start. NowCount 2 is C2 and C3, whose
        // PlanTime falls in March. NowCompleteCount 1 is C2.
        Assert.Equal(new[] { "Deck B2 1:0:1:1", "Pier B1 4:1:2:1" }, progress.Select(x => $"{x.UnitProjectName} {x.BeamOrder} {x.TotelCount}:{x.LastCount}:{x.NowCount}:{x.NowCompleteCount}"));

        var statement = await _api.GetAsync<List<ProductionReportMonthlyStatementDto>>($"{Reports}/monthly-statemnt?{March}");
        Assert.Equal(new[] { "Avenue", "Bridge" }, statement.Select(x => x.ProjectName));
        // March has 31 days, so index 30 is C5 on March 31 and index 0 is C2 on March 1.
        Assert.All(statement, x => Assert.Equal(31, x.CompletedList.Count));
        Assert.Equal((1, 1, 20.0), (statement[0].CompletedList[30], statement[0].TotalCompleted, statement[0].TotalCubicMeter));
        Assert.Equal((1, 1, 10.0), (statement[1].CompletedList[0], statement[1].TotalCompleted, statement[1].TotalCubicMeter));
    }

    [Fact]
    public async Task Yearly_statement_has_a_count_a_month_and_counts_earlier_completions_as_LastCount()
    {
        var url = $"{Reports}/yearly-statemnt?ProjectId={ReportApiFactory.X}&";
        var march = Assert.Single(await _api.GetAsync<List<ProductionReportYearlyStatementDto>>(url + March));
        // The March range gives one month slot. C1, completed in February, becomes LastCount, and
        // AllCount covers all four Bridge components.
        Assert.Equal((1, 1, 10.0, 4), (march.LastCount, march.TotalCompleted, march.TotalCubicMeter, march.AllCount));
        Assert.Equal(new[] { 1 }, march.CompletedList);

        var year = Assert.Single(await _api.GetAsync<List<ProductionReportYearlyStatementDto>>(url + "StartDate=2024-01-01&EndDate=2025-01-01"));
        // Slots run January to December, so C1, C2 and C4 fill February, March and April. Their
        // cubic metres sum to 10+10+20=40.
        Assert.Equal(new[] { 0, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0 }, year.CompletedList);
        Assert.Equal((0, 3, 40.0), (year.LastCount, year.TotalCompleted, year.TotalCubicMeter));
    }
}
