/*
 * Serves create, read, update, delete and paged list requests for component type info over HTTP,
 * forwarding each to an injected IProductionComponentTypeInfoAppService whose interface the
 * controller also implements. Single-item actions share the {id} template and differ by verb. One
 * extra unpaged lookup is filtered by a part project id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production.Components;

[RemoteService(IsEnabled = true, Name = "Production")]
[Route("/api/ics/production/components/type-info")]
public class ProductionComponentTypeInfoController : ProductionController, IProductionComponentTypeInfoAppService
{
    private readonly IProductionComponentTypeInfoAppService _service;

    public ProductionComponentTypeInfoController(IProductionComponentTypeInfoAppService service)
    {
        _service = service;
    }

    [HttpPost]
    [Route("")]
    public virtual Task<ProductionComponentTypeInfoDto> CreateAsync(CreateProductionComponentTypeInfoDto input)
    {
        return _service.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<ProductionComponentTypeInfoDto> UpdateAsync(Guid id, UpdateProductionComponentTypeInfoDto input)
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
    public virtual Task<ProductionComponentTypeInfoDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    } 

    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ProductionComponentTypeInfoDto>> GetListAsync(ProductionComponentTypeInfoGetListInput input)
    {
        return _service.GetListAsync(input);
    }

    /// <summary>
    /// The literal all segment outranks the {id} template, so GET .../type-info/all reaches here;
    /// partProjectId has no route placeholder. Not virtual, unlike the other actions, so a derived
    /// controller cannot override it.
    /// </summary>
    [HttpGet]
    [Route("all")]
    public Task<ListResultDto<ProductionComponentTypeInfoDto>> GetAllListAsync(Guid partProjectId)
    {
        return _service.GetAllListAsync(partProjectId);
    }
}
