/*
 * Tests pouring-order records and their checks, and reads the rebound and steel-bar rows.
 * Components and device rows go straight into ProductionDbContext through AddAsync, while pouring
 * records go through the API with PourAsync. Each test uses its own component ids, so rows from
 * other tests in the shared database stay out of the filtered results.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.EntityFrameworkCore;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Zalvotia.Ics.Production.Rebounds;
using Zalvotia.Ics.Production.Rebounds.Dtos;
using Zalvotia.Ics.Production.SteelBars;
using Zalvotia.Ics.Production.SteelBars.Dtos;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Tests;

public class PouringOrderTests : IClassFixture<ProductionApiFactory>
{
    private const string Records = "/api/ics/production/pouring-orders/record";
    private readonly ProductionApiFactory _api;

    public PouringOrderTests(ProductionApiFactory api)
    {
        _api = api;
    }

    /// <summary>
    /// Saves in its own scope so the context is disposed afterwards; the tests read each entity's
    /// Id after this call to reach it through the API.
    /// </summary>
    private async Task AddAsync(params object[] rows)
    {
        using var scope = _api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ProductionDbContext>();
        db.AddRange(rows);
        await db.SaveChangesAsync();
    }

    /// <summary>
    /// Posts a record for the component starting on the given day of May 2024, always with grade
    /// C50 and 32 cubic meters.
    /// </summary>
    private Task<ProductionPouringOrderRecordDto> PourAsync(Guid componentId, int day) =>
        _api.PostAsync<ProductionPouringOrderRecordDto>(Records, new { componentId, startTime = new DateTime(2024, 5, day), concreteGrade = "C50", cubicMeter = 32 });

    [Fact]
    public async Task PouringRecords_are_kept_checked_and_listed_with_their_component()
    {
        var component = new ProductionComponent { No = "B-01", StraddleType = "30m", BeamOrder = "1" };
        await AddAsync(component);
        var record = await PourAsync(component.Id, 3);
        var older = await PourAsync(component.Id, 2);
        // This component's records start on 3 and 2 May, plus one for an unrelated component on 4
        // May that must not show up below.
        await PourAsync(Guid.NewGuid(), 4);
        // Moving the older record to 1 May leaves record, on 3 May, as the component's latest,
        // which by-component-id returns.
        await _api.PutAsync<ProductionPouringOrderRecordDto>($"{Records}/{older.Id}", new { startTime = new DateTime(2024, 5, 1), concreteGrade = "C55" });
        Assert.Equal("C55", (await _api.GetAsync<ProductionPouringOrderRecordDto>($"{Records}/{older.Id}")).ConcreteGrade);
        Assert.Equal(record.Id, (await _api.GetAsync<ProductionPouringOrderRecordDto>($"{Records}/by-component-id?componentId={component.Id}")).Id);

        await _api.PostAsync<ProductionPouringOrderRecordDto>($"{Records}/security-check?id={record.Id}", new { isPassed = true, remark = "ok" });
        var checkedRecord = await _api.PostAsync<ProductionPouringOrderRecordDto>($"{Records}/quality-check?id={record.Id}", new { isPassed = false, remark = "voids" });
        // Each check stores its result on the record's own flag.
        Assert.Equal((true, false), (checkedRecord.SecurityCheckPassed, checkedRecord.QualityCheckPassed));
        var checks = await _api.GetAsync<ListResultDto<ProductionPouringOrderCheckRecordDto>>($"{Records}/check-record-list?id={record.Id}");
        // Check records come back in submission order, the security check first.
        Assert.Equal(new[] { "Security:ok", "Quality:voids" }, checks.Items.Select(x => $"{x.Type}:{x.Remark}"));

        // With page size 1 the first row is the record starting 1 May, so the component page runs
        // by start time ascending; TotalCount still counts both of this component's records.
        var page = await _api.GetAsync<PagedResultDto<ProductionComponentPouringOrderRecordDto>>($"{Records}/component?ComponentId={component.Id}&MaxResultCount=1");
        Assert.Equal(2, page.TotalCount);
        Assert.Equal($"{older.Id} B-01 30m 1", page.Items.Select(x => $"{x.Id} {x.No} {x.StraddleType} {x.BeamOrder}").Single());
        await _api.DeleteAsync($"{Records}/{older.Id}");
        var list = await _api.GetAsync<PagedResultDto<ProductionPouringOrderRecordDto>>($"{Records}?ComponentId={component.Id}");
        Assert.Equal(record.Id, list.Items.Single().Id);
    }

    [Fact]
    public async Task Default_is_the_latest_record_else_a_new_one_with_the_component_volume()
    {
        var component = new ProductionComponent { No = "B-11", CubicMeter = 32.5 };
        await AddAsync(component);
        // With no record yet, default is an unsaved record whose volume is copied from the
        // component, 32.5, rather than PourAsync's 32.
        var fresh = await _api.GetAsync<ProductionPouringOrderRecordDto>($"{Records}/default?componentId={component.Id}");
        Assert.Equal((Guid.Empty, component.Id, 32.5), (fresh.Id, fresh.ComponentId, fresh.CubicMeter));

        await PourAsync(component.Id, 2);
        var latest = await PourAsync(component.Id, 9);
        await PourAsync(component.Id, 5);
        // The record starting 9 May wins although it was created second of three, so default picks
        // the latest start, not the last created.
        Assert.Equal(latest.Id, (await _api.GetAsync<ProductionPouringOrderRecordDto>($"{Records}/default?componentId={component.Id}")).Id);
    }

    [Fact]
    public async Task Rebound_and_steel_bar_rows_of_the_devices_are_read_by_component_in_test_time_order()
    {
        var (componentId, day) = (Guid.NewGuid(), new DateTime(2024, 6, 1));
        var rebound = new ProductionReboundRecord { ComponentId = componentId, TestTime = day.AddHours(2), Strength = 51.2 };
        var bar = new ProductionSteelBarRecord { ComponentId = componentId, TestTime = day, Thickness = 35 };
        // The later rebound row is added first, and one rebound row and one steel-bar row belong
        // to other components.
        await AddAsync(rebound, new ProductionReboundRecord { ComponentId = componentId, TestTime = day, Strength = 48 },
            new ProductionReboundRecord { ComponentId = Guid.NewGuid(), TestTime = day }, bar,
            new ProductionSteelBarRecord { ComponentId = Guid.NewGuid(), TestTime = day });

        var rebounds = await _api.GetAsync<PagedResultDto<ProductionReboundRecordDto>>($"/api/ics/production/rebounds/record?ComponentId={componentId}");
        // Only this component's rebounds come back, in test-time order: 48 at midnight before 51.2
        // two hours later.
        Assert.Equal(new[] { 48, 51.2 }, rebounds.Items.Select(x => x.Strength));
        Assert.Equal(51.2, (await _api.GetAsync<ProductionReboundRecordDto>($"/api/ics/production/rebounds/record/{rebound.Id}")).Strength);
        var bars = await _api.GetAsync<PagedResultDto<ProductionSteelBarRecordDto>>($"/api/ics/production/steelbars/record?ComponentId={componentId}");
        Assert.Equal(35, bars.Items.Single().Thickness);
        Assert.Equal(day, (await _api.GetAsync<ProductionSteelBarRecordDto>($"/api/ics/production/steelbars/record/{bar.Id}")).TestTime);
    }
}
