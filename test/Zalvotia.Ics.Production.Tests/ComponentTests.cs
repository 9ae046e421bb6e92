/*
 * Drives the component, plan, in-storage, storage, field, type-info and inspection endpoints over
 * HTTP through ProductionApiFactory. The class fixture shares one factory instance, and so one
 * database, across all tests here. To keep tests apart, each creates its components under a fresh
 * part project id through Create, then filters by that id or by a component type no other test
 * uses. The helpers wrap the factory calls, so Post, Get and Items still fail the test on a
 * non-success status; Post just ignores the body.
 */
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.PrefabricationYard.Productions.Dtos;
using Volo.Abp.Application.Dtos;
using Current = Zalvotia.Ics.Production.Components.Dtos.ProductionInStorageCurrentComponentDto;
using Info = Zalvotia.Ics.Production.Components.Dtos.ProductionComponentTypeInfoDto;
using Inspection = Zalvotia.Ics.Production.Components.Dtos.ProductionInspectionDto;

namespace Zalvotia.Ics.Production.Tests;

public class ComponentTests : IClassFixture<ProductionApiFactory>
{
    private const string Api = "/api/ics/production/components/";
    private const string C = Api + "component";
    /// <summary>
    /// Submitted times carry 08:00, yet the asserted report strings show hour 00, so the reports
    /// are expected to bucket times by day.
    /// </summary>
    private const string Day = "2024-03-01T08:00:00";
    private readonly ProductionApiFactory _api;

    public ComponentTests(ProductionApiFactory api)
    {
        _api = api;
    }

    /// <summary>
    /// Builds one component per beam string under a new Guid used as both unit and part project id.
    /// "S1/B2" splits at fixed positions into straddle type "S1" (b[..2]) and beam order "B2"
    /// (b[3..]), so each string needs a two-character straddle type and one separator. No becomes
    /// N0, N1, ... by position, and the tests index the returned list by that position, relying on
    /// the list keeping creation order.
    /// </summary>
    private async Task<IReadOnlyList<ProductionComponentDto>> Create(string type, params string[] beams)
    {
        var part = Guid.NewGuid();
        await Post($"{C}/create-list", beams.Select((b, i) => new
        {
            unitProjectId = part, partProjectId = part, type, no = $"N{i}", straddleType = b[..2], beamOrder = b[3..]
        }));
        return await List(part);
    }

    private async Task<IReadOnlyList<ProductionComponentDto>> List(Guid part) =>
        (await Get<PagedResultDto<ProductionComponentDto>>($"{C}?PartProjectId={part}")).Items;

    private Task Post(string url, object body = null) => _api.PostAsync<object>(url, body);

    private Task<T> Get<T>(string url) => _api.GetAsync<T>(url);

    private async Task<IReadOnlyList<T>> Items<T>(string url) => (await Get<ListResultDto<T>>(url)).Items;

    private Task<ProductionComponentDto> Get(Guid id) => Get<ProductionComponentDto>($"{C}/{id}");

    /// <summary>
    /// Formats each time-count row as "dd HH:count" and joins the rows with commas; one plan on 1
    /// March and one on 2 March read "01 00:1,02 00:1".
    /// </summary>
    private async Task<string> Report(string route) => string.Join(",",
        (await Items<ProductionComponentTimeCountReportDto>($"{C}/{route}")).Select(x => $"{x.Time:dd HH}:{x.Count}"));

    [Fact]
    public async Task Components_are_created_filtered_updated_and_deleted()
    {
        // All three components share one part id, so element 0's is the part for all. The fourth
        // component is then added alone with only part and straddle type, and the PUT gives it
        // beam order B3.
        var part = (await Create("T1", "S1/B2", "S1/B1", "S2/B1"))[0].PartProjectId;
        var created = await _api.PostAsync<ProductionComponentDto>(C, new { partProjectId = part, straddleType = "S3" });
        await _api.PutAsync<ProductionComponentDto>($"{C}/{created.Id}", new { straddleType = "S3", beamOrder = "B3" });

        // An empty BeamOrder must not filter, so both S1 rows come back: N0 (S1/B2) and N1
        // (S1/B1).
        var page = await Get<PagedResultDto<ProductionComponentDto>>($"{C}?PartProjectId={part}&StraddleType=S1&BeamOrder=");
        Assert.Equal(new[] { "N0", "N1" }, page.Items.Select(x => x.No));
        Assert.Equal("B3", (await Get(created.Id)).BeamOrder);
        Assert.Equal(new[] { "S1", "S2", "S3" }, await Items<string>($"{C}/all-straddle-type?PartProjectId={part}"));
        // Beam orders come back sorted, B1 before B2, although S1/B2 was created first.
        Assert.Equal(new[] { "B1", "B2" }, await Items<string>($"{C}/all-beam-order?PartProjectId={part}&StraddleType=S1"));
        Assert.Contains("T1", (await _api.PostAsync<List<PrefabricationYardProductionTypeDto>>($"{C}/component-type")).Select(x => x.Name));

        await _api.DeleteAsync($"{C}/{created.Id}");
        // The raw SendAsync is used here because the typed one would fail the test on the expected
        // 404.
        Assert.Equal(404, (int)(await _api.SendAsync(HttpMethod.Get, $"{C}/{created.Id}")).StatusCode);
    }

    [Fact]
    public async Task Events_are_set_and_cleared_and_a_cleared_plan_leaves_the_plan_report()
    {
        // Three identical S1/B1 components of type T3; the count and report endpoints below filter
        // by T3, so only these are counted.
        var c = (await Create("T3", "S1/B1", "S1/B1", "S1/B1")).Select(x => x.Id).ToArray();
        await Post($"{C}/submit-plan?id={c[0]}&time={Day}&remark=r&pedestalId={c[1]}");
        await Post($"{C}/submit-plan?id={c[1]}&time=2024-03-02T09:00&remark=r");
        await Post($"{C}/submit-in-storage?id={c[0]}&time={Day}&remark=in");
        await Post($"{C}/submit-in-storage?id={c[1]}&time={Day}&remark=in&pedestalId={c[2]}");
        await Post($"{C}/submit-out-storage?id={c[0]}&time={Day}&remark=out");
        await Post($"{C}/submit-spray-curing-start?id={c[2]}&time={Day}");
        await Post($"{C}/submit-spray-curing-end?id={c[2]}&time={Day}");

        var n = await Get<ProductionComponentAllCountReportDto>($"{C}/count-report?type=T3");
        // c[0] and c[1] are planned and in storage, and only c[0] is out, giving (3, 2, 2, 1);
        // going out of storage does not take c[0] off the in-storage count.
        Assert.Equal((3, 2, 2, 1), (n.AllCount, n.PlanCount, n.InStorageCount, n.OutStorageCount));
        // Plans at 08:00 on 1 March and 09:00 on 2 March land in separate day rows.
        Assert.Equal("01 00:1,02 00:1", await Report("plan-report?type=T3"));
        Assert.Equal("01 00:2", await Report("instorage-report?type=T3"));
        var (a, b, d) = (await Get(c[0]), await Get(c[1]), await Get(c[2]));
        // Pedestal ids land on different fields: the plan's pedestal goes to PedestalId and the
        // in-storage pedestal to InStoragePedestalId. Spray curing start and end both fall on day
        // 1.
        Assert.Equal((c[1], "out", c[2], 1, 1), (a.PedestalId, a.OutStorageRemark, b.InStoragePedestalId, d.SprayCuringTime?.Day, d.SprayCuringEndTime?.Day));

        // The bulk delete endpoints take a JSON array of component ids as the body.
        await Post($"{C}/delete-plan", new[] { c[0] });
        await Post($"{C}/delete-in-storage", new[] { c[1] });
        await Post($"{C}/delete-out-storage", new[] { c[0] });
        // Clearing c[0]'s plan removes its 1 March row, leaving only c[1]'s 2 March plan.
        Assert.Equal("02 00:1", await Report("plan-report?type=T3"));
        (a, b) = (await Get(c[0]), await Get(c[1]));
        // Clearing a plan also clears its pedestal, and clearing out-storage or in-storage clears
        // the remark along with the time.
        Assert.Equal((null, null, null, null, null, null), (a.PlanTime, a.PedestalId, a.OutStorageTime, a.OutStorageRemark, b.InStorageTime, b.InStorageRemark));
    }

    [Fact]
    public async Task Beam_order_monthly_plan_takes_only_Count_unplanned_components()
    {
        // Four S1/B1 components and one S2/B1; list[1] then gets a February monthly plan ahead of
        // the batch.
        var list = await Create("T4", "S1/B1", "S1/B1", "S1/B1", "S1/B1", "S2/B1");
        await Post($"{C}/submit-monthly-plan?id={list[1].Id}&time=2024-02-01");
        // Asks for 2 of the unit project's S1/B1 components to get a March monthly plan.
        await Post($"{Api}plan/submit-beam-order-monthly-plan", new { list[0].UnitProjectId, straddleType = "S1", beamOrder = "B1", count = 2, time = Day });

        // list[1] keeps February and is skipped. The first two unplanned S1/B1 components in list
        // order, list[0] and list[2], get March, while list[3] and the S2 component stay null.
        Assert.Equal(new int?[] { 3, 2, 3, null, null }, (await List(list[0].PartProjectId)).Select(x => x.MonthlyPlanTime?.Month));
        // Rows are grouped by straddle type and beam order. With page size 1 only the S1/B1 group
        // shows, but TotalCount counts both groups. MonthlyPlanCount is 3 because it counts the
        // February plan along with the two March ones.
        var page = await Get<PagedResultDto<ProductionComponentBeamOrderDto>>($"{C}/beam-order-list?PartProjectId={list[0].PartProjectId}&MaxResultCount=1");
        var g = Assert.Single(page.Items);
        Assert.Equal((2, "S1", "B1", 4, 3), (page.TotalCount, g.StraddleType, g.BeamOrder, g.AllCount, g.MonthlyPlanCount));
    }

    [Fact]
    public async Task Plans_are_submitted_and_cleared_in_batches()
    {
        var ids = (await Create("T5", "S1/B1", "S1/B1")).Select(x => x.Id).ToArray();
        // One batch call plans both ids with the same time, remark and pedestal.
        await Post($"{Api}plan/submit-plan", new { ids, time = Day, remark = "r", pedestalId = ids[0] });
        await Post($"{Api}plan/submit-weekly-plan", new { ids, time = Day });
        await Post($"{Api}plan/submit-monthly-plan", new { ids, time = Day });
        Assert.Equal(ids[0], (await Get(ids[1])).PedestalId);

        // The repeated ids query keys bind to one list, so both plans are cleared.
        await _api.DeleteAsync($"{Api}plan/delete-many-plan?ids={ids[0]}&ids={ids[1]}");
        await _api.DeleteAsync($"{Api}plan/delete-many-weekly-plan?ids={ids[0]}");
        await _api.DeleteAsync($"{Api}plan/delete-manay-monthly-plan?ids={ids[1]}");
        // Each clear touches only its own plan kind. ids[0] loses its plan and weekly plan but
        // keeps the monthly one; ids[1] loses its plan and monthly plan but keeps the weekly one.
        // All dates are 1 March, hence Day 1.
        var (a, b) = (await Get(ids[0]), await Get(ids[1]));
        Assert.Equal((null, null, null, 1), (a.PlanTime, a.PedestalId, a.WeeklyPlanTime, a.MonthlyPlanTime?.Day));
        Assert.Equal((null, null, 1, null), (b.PlanTime, b.PlanRemark, b.WeeklyPlanTime?.Day, b.MonthlyPlanTime));
    }

    [Fact]
    public async Task Gantry_component_goes_into_storage_and_out_of_it()
    {
        var list = await Create("T6", "S1/B1", "S1/B2");
        Guid gantry = Guid.NewGuid(), storage = Guid.NewGuid();
        var current = $"{Api}in-storage/current-component";
        await Post(current, new { gantryId = gantry, componentId = list[0].Id });
        // A second component for the same gantry replaces the first: the response describes N1 and
        // list[0]'s GantryId is cleared, so a gantry holds at most one current component.
        var dto = await _api.PostAsync<Current>(current, new { gantryId = gantry, componentId = list[1].Id });
        Assert.Equal(("N1", "B2"), (dto.No, dto.BeamOrder));
        Assert.Null((await Get(list[0].Id)).GantryId);
        Assert.Equal(list[1].Id, (await Get<Current>($"{current}?gantryId={gantry}")).ComponentId);

        await Post($"{Api}in-storage/submit", new { gantryId = gantry, storageId = storage, remark = "in" });
        // After the submit the gantry has no current component; the empty body is read as null.
        Assert.Null(await Get<Current>($"{current}?gantryId={gantry}"));
        Assert.Equal("N1", Assert.Single(await InStorage(storage)).No);
        Assert.Equal(1, (await StorageCount(storage)).Count);

        await Post($"{C}/submit-out-storage?id={list[1].Id}&time={Day}&remark=out");
        Assert.Empty(await InStorage(storage));
        // Once out of storage, the component leaves the storage list, and the storage's row
        // disappears from the count report instead of dropping to zero.
        Assert.Null(await StorageCount(storage));
    }

    private Task<IReadOnlyList<ProductionComponentDto>> InStorage(Guid storage) =>
        Items<ProductionComponentDto>($"{Api}storage/component-list?storageId={storage}");

    /// <summary>
    /// The count report covers all storages, so the row is picked by StorageId; SingleOrDefault
    /// gives null when the storage has no row.
    /// </summary>
    private async Task<InStorageCountReportDto> StorageCount(Guid storage) =>
        (await Items<InStorageCountReportDto>($"{C}/instorage-count-report")).SingleOrDefault(x => x.StorageId == storage);

    [Fact]
    public async Task Fields_and_type_infos_are_served()
    {
        var fields = await Items<ProductionComponentFieldDto>($"{Api}field");
        // Field names must follow CreateProductionComponentDto's properties in reflection order.
        Assert.Equal(typeof(CreateProductionComponentDto).GetProperties().Select(x => x.Name), fields.Select(x => x.Name));
        Assert.Equal("构件编号", fields.Single(x => x.Name == "No").DisplayName);

        var (t, part) = ($"{Api}type-info", Guid.NewGuid());
        // Creates two type infos for the part (S2, S1) and one S0 with no part, which the part
        // filter leaves out; the PUT then turns S2 into S3 with 3 cubic meters.
        var info = await _api.PostAsync<Info>(t, new { partProjectId = part, straddleType = "S2" });
        await Post(t, new { partProjectId = part, straddleType = "S1" });
        await Post(t, new { straddleType = "S0" });
        await _api.PutAsync<Info>($"{t}/{info.Id}", new { straddleType = "S3", cubicMeter = 3 });
        // The all list is sorted by straddle type: S1, then S3.
        Assert.Equal(new[] { "S1", "S3" }, (await Items<Info>($"{t}/all?partProjectId={part}")).Select(x => x.StraddleType));
        var page = await Get<PagedResultDto<Info>>($"{t}?PartProjectId={part}&SkipCount=1");
        // Skipping one row leaves only S3, while TotalCount still counts both.
        Assert.Equal((2, 3.0), (page.TotalCount, Assert.Single(page.Items).CubicMeter));
        await _api.DeleteAsync($"{t}/{info.Id}");
    }

    [Fact]
    public async Task Inspections_give_first_default_and_info_list()
    {
        var id = (await Create("T7", "S1/B1"))[0].Id;
        var i = $"{Api}inspection";
        // With no inspection yet, the endpoint's empty body is read as null.
        Assert.Null(await Get<Inspection>($"{i}/first/{id}"));
        var late = await _api.PostAsync<Inspection>(i, new { componentId = id, type = 2, time = "2024-03-09" });
        // Posted after the type-2 inspection but dated earlier, on 1 March.
        var early = await _api.PostAsync<Inspection>(i, new { componentId = id, type = 1, time = Day });
        await _api.PutAsync<Inspection>($"{i}/{late.Id}", new { componentId = id, type = 2, time = "2024-03-09", remark = "ok" });

        // first picks the earliest time, not the first created.
        Assert.Equal(early.Id, (await Get<Inspection>($"{i}/first/{id}")).Id);
        Assert.Equal("ok", (await Get<Inspection>($"{i}/default?id={id}&it=2")).Remark);
        // No type-1 inspection exists for late.Id, so default returns an unsaved one: empty Id,
        // the given id taken as ComponentId, and the requested type.
        var fresh = await Get<Inspection>($"{i}/default?id={late.Id}&it=1");
        Assert.Equal((Guid.Empty, late.Id, 1), (fresh.Id, fresh.ComponentId, (int)fresh.Type));
        Assert.Single((await Get<PagedResultDto<Inspection>>($"{i}?ComponentId={id}&Type=1")).Items);
        var info = await Get<PagedResultDto<ProductionInspectionInfoDto>>($"{i}/info-list?ComponentId={id}");
        // Info rows carry the component's No and come type 1 first, then type 2.
        Assert.Equal(new[] { "N0:1", "N0:2" }, info.Items.Select(x => $"{x.No}:{(int)x.Type}"));

        await _api.DeleteAsync($"{i}/{early.Id}");
        // Once the earliest is deleted, first falls back to the 9 March inspection.
        Assert.Equal(late.Id, (await Get<Inspection>($"{i}/first/{id}")).Id);
    }
}
