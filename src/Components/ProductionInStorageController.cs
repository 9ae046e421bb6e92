/*
 * Exposes in-storage actions over HTTP under one fixed route prefix and forwards each request
 * unchanged to an injected in-storage application service. The controller implements that same
 * service interface, so its actions mirror the service's members one for one. Submit awaits the
 * service call, while the two current-component actions return the service's task directly.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production.Components;

[RemoteService(Name = "Production")]
[Route("/api/ics/production/components/in-storage")]
public class ProductionInStorageController : ProductionController, IProductionInStorageAppService
{
    /// <summary>
    /// Receives every in-storage call; this class holds no state of its own.
    /// </summary>
    private readonly IProductionInStorageAppService _service;

    public ProductionInStorageController(IProductionInStorageAppService service)
    {
        _service = service;
    }

    [HttpPost]
    [Route("submit")]
    public async Task SubmitAsync(ProductionInStorageSubmitDto input)
    {
        await _service.SubmitAsync(input);
    }

    [HttpPost]
    [Route("current-component")]
    public Task<ProductionInStorageCurrentComponentDto> AddCurrentComponentAsync(ProductionOutStorageCurrentComponentInputDto input)
    {
        return _service.AddCurrentComponentAsync(input);
    }

    [HttpGet]
    [Route("current-component")]
    public Task<ProductionInStorageCurrentComponentDto> GetCurrentComponentAsync(Guid gantryId)
    {
        // The gantry id is not in the route template, so it is bound from the request's query
        // values.
        return _service.GetCurrentComponentAsync(gantryId);
    }
}
