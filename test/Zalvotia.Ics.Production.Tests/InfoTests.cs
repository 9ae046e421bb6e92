/*
 * Checks the area-type and process-setting endpoints through the class-shared factory. Both tests
 * add their own rows, and the asserted lists and totals count every row of a table, so they hold
 * only while nothing else in the class writes to these tables.
 */
using System.Net;
using Zalvotia.Ics.Production.Infos.Dtos;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Tests;

public class InfoTests : IClassFixture<ProductionApiFactory>
{
    private const string AreaTypes = "/api/ics/production/infos/area-type";
    private const string Settings = "/api/ics/production/infos/processes-setting";
    private readonly ProductionApiFactory _api;

    public InfoTests(ProductionApiFactory api)
    {
        _api = api;
    }

    [Fact]
    public async Task AreaTypes_are_created_read_updated_listed_and_deleted()
    {
        var created = await _api.PostAsync<ProductionAreaTypeDto>(AreaTypes, new { name = "Curing yard" });
        await _api.PostAsync<ProductionAreaTypeDto>(AreaTypes, new { name = "Binding shed" });
        Assert.Equal("Curing yard", (await _api.GetAsync<ProductionAreaTypeDto>($"{AreaTypes}/{created.Id}")).Name);

        var updated = await _api.PutAsync<ProductionAreaTypeDto>($"{AreaTypes}/{created.Id}", new { name = "Storage yard" });
        Assert.Equal("Storage yard", updated.Name);

        // Name filters by substring: "yard" matches the renamed "Storage yard" but not "Binding
        // shed".
        var page = await _api.GetAsync<PagedResultDto<ProductionAreaTypeDto>>($"{AreaTypes}?Name=yard&MaxResultCount=10");
        Assert.Equal(new[] { "Storage yard" }, page.Items.Select(x => x.Name));
        // The unfiltered all list comes back in name order, not creation order.
        var all = await _api.GetAsync<ListResultDto<ProductionAreaTypeDto>>($"{AreaTypes}/all");
        Assert.Equal(new[] { "Binding shed", "Storage yard" }, all.Items.Select(x => x.Name));

        await _api.DeleteAsync($"{AreaTypes}/{created.Id}");
        Assert.Equal(HttpStatusCode.NotFound, (await _api.SendAsync(HttpMethod.Get, $"{AreaTypes}/{created.Id}")).StatusCode);
    }

    [Fact]
    public async Task ProcessesSettings_are_paged_in_sort_order_and_filtered_by_name()
    {
        var last = await _api.PostAsync<ProductionProcessesSettingDto>(Settings, new { name = "Pouring", sort = 3 });
        await _api.PostAsync<ProductionProcessesSettingDto>(Settings, new { name = "Binding", sort = 1 });
        await _api.PostAsync<ProductionProcessesSettingDto>(Settings, new { name = "Framework", sort = 2 });
        // Renaming Pouring to Spray curing with sort 0 moves it first, so the order becomes Spray
        // curing, Binding, Framework.
        await _api.PutAsync<ProductionProcessesSettingDto>($"{Settings}/{last.Id}", new { name = "Spray curing", sort = 0 });

        // Skipping one row of that order leaves Binding, while TotalCount still counts all three.
        var page = await _api.GetAsync<PagedResultDto<ProductionProcessesSettingDto>>($"{Settings}?SkipCount=1&MaxResultCount=1");
        Assert.Equal(3, page.TotalCount);
        Assert.Equal("Binding", Assert.Single(page.Items).Name);
        var filtered = await _api.GetAsync<PagedResultDto<ProductionProcessesSettingDto>>($"{Settings}?Name=ing");
        // "ing" matches two of the names, which stay in sort order.
        Assert.Equal(new[] { "Spray curing", "Binding" }, filtered.Items.Select(x => x.Name));

        await _api.DeleteAsync($"{Settings}/{last.Id}");
        // A second delete of the same id gives 404.
        Assert.Equal(HttpStatusCode.NotFound, (await _api.SendAsync(HttpMethod.Delete, $"{Settings}/{last.Id}")).StatusCode);
    }
}
