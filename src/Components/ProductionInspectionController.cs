/*
 * Maps inspection CRUD, paging and lookup requests onto REST routes and passes each one straight
 * to an injected inspection application service. The controller implements the same interface it
 * delegates to. Routing keeps the actions apart: literal segments such as "first", "info-list" and
 * "default" win over the "{id}" template. A GET to "default" therefore reaches GetDefaultAsync and
 * is not parsed as an id. Several actions are virtual, so a derived controller can override them.
 */
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Production.Components.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Components;

[RemoteService(Name = "Production")]
[Route("/api/ics/production/components/inspection")]
public class ProductionInspectionController : ProductionController, IProductionInspectionAppService
{
    private readonly IProductionInspectionAppService _service;

    public ProductionInspectionController(IProductionInspectionAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// 获取当前构件第一个验货单
    /// </summary>
    [HttpGet]
    [Route("first/{componentId}")]
    public virtual Task<ProductionInspectionDto> GetFirstAsync(Guid componentId)
    {
        // "first/{componentId}" has two segments, so it cannot clash with the one-segment "{id}"
        // routes.
        return _service.GetFirstAsync(componentId);
    }

    [HttpPost]
    [Route("")]
    public virtual Task<ProductionInspectionDto> CreateAsync(CreateUpdateProductionInspectionDto input)
    {
        return _service.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<ProductionInspectionDto> UpdateAsync(Guid id, CreateUpdateProductionInspectionDto input)
    {
        return _service.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _service.DeleteAsync(id);
    }

    [HttpGet]
    [Route("{id}")]
    public virtual Task<ProductionInspectionDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    /// <summary>
    /// Paging and filter values come from the query string into the input object, and the service
    /// returns the page with its total count.
    /// </summary>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ProductionInspectionDto>> GetListAsync(ProductionInspectionGetListInput input)
    {
        return _service.GetListAsync(input);
    }

    [HttpGet]
    [Route("info-list")]
    public Task<PagedResultDto<ProductionInspectionInfoDto>> GetInfoListAsync(ProductionInspectionGetListInput input)
    {
        return _service.GetInfoListAsync(input);
    }

    [HttpGet]
    [Route("default")]
    public Task<ProductionInspectionDto> GetDefaultAsync(Guid id, ProductionInspectionType it)
    {
        // Both the id and the inspection type are read from the query string, because neither is
        // part of the route.
        return _service.GetDefaultAsync(id, it);
    }
}
