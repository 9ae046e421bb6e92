/*
 * Exposes bulk deletion and submission of plans at three granularities: general, monthly and
 * weekly. There is also a beam-order monthly submission. Each action forwards its input untouched
 * to the injected plan application service and returns that service's task. The delete actions
 * take id arrays, and the submit actions take a dedicated input DTO per plan kind. Which records
 * are removed or stored is decided entirely by the service.
 */
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Production.Components.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production.Components;

[RemoteService(Name = "Production")]
[Route("/api/ics/production/components/plan")]
public class ProductionPlanController : ProductionController, IProductionPlanAppService
{
    private readonly IProductionPlanAppService _service;

    public ProductionPlanController(IProductionPlanAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// The ids array is filled from repeated ids values in the request, for example
    /// ?ids=a&amp;ids=b. An empty request gives the service an empty array.
    /// </summary>
    [HttpDelete]
    [Route("delete-manay-monthly-plan")]
    public Task DeleteManyMonthlyPlanAsync(Guid[] ids)
    {
        return _service.DeleteManyMonthlyPlanAsync(ids);
    }

    [HttpDelete]
    [Route("delete-many-plan")]
    public Task DeleteManyPlanAsync(Guid[] ids)
    {
        return _service.DeleteManyPlanAsync(ids);
    }

    [HttpDelete]
    [Route("delete-many-weekly-plan")]
    public Task DeleteManyWeeklyPlanAsync(Guid[] ids)
    {
        return _service.DeleteManyWeeklyPlanAsync(ids);
    }

    /// <summary>
    /// The body DTO is passed as received; any checks on it happen in the service.
    /// </summary>
    [HttpPost]
    [Route("submit-monthly-plan")]
    public Task SubmitMonthlyPlanAsync(SubmitMonthlyPlanInputDto input)
    {
        return _service.SubmitMonthlyPlanAsync(input);
    }

    [HttpPost]
    [Route("submit-plan")]
    public Task SubmitPlanAsync(SubmitPlanInputDto input)
    {
        return _service.SubmitPlanAsync(input);
    }

    [HttpPost]
    [Route("submit-weekly-plan")]
    public Task SubmitWeeklyPlanAsync(SubmitWeeklyPlanInputDto input)
    {
        return _service.SubmitWeeklyPlanAsync(input);
    }

    /// <summary>
    /// This sits apart from the plain monthly submit and has its own route and input type.
    /// </summary>
    [HttpPost]
    [Route("submit-beam-order-monthly-plan")]
    public Task SubmitBeamOrderMonthlyPlanAsync(SubmitBeamOrderMonthlyPlanInputDto input)
    {
        return _service.SubmitBeamOrderMonthlyPlanAsync(input);
    }
}
