/*
 * Maps HTTP requests for production area types onto an injected IProductionAreaTypeAppService,
 * which the controller also implements, returning each service task unchanged. Create and update
 * take the same CreateUpdateProductionAreaTypeDto, and an unpaged all lookup sits beside the paged
 * list.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Infos.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production.Infos;

[RemoteService(IsEnabled = true, Name = "Production")]
[Route("/api/ics/production/infos/area-type")]
public class ProductionAreaTypeController : ProductionController, IProductionAreaTypeAppService
{
    private readonly IProductionAreaTypeAppService _service;

    public ProductionAreaTypeController(IProductionAreaTypeAppService service)
    {
        _service = service;
    }

    [HttpPost]
    [Route("")]
    public virtual Task<ProductionAreaTypeDto> CreateAsync(CreateUpdateProductionAreaTypeDto input)
    {
        return _service.CreateAsync(input);
    }

    /// <summary>
    /// The id comes from the route segment, while the body uses the same DTO type as CreateAsync.
    /// </summary>
    [HttpPut]
    [Route("{id}")]
    public virtual Task<ProductionAreaTypeDto> UpdateAsync(Guid id, CreateUpdateProductionAreaTypeDto input)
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
    public virtual Task<ProductionAreaTypeDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ProductionAreaTypeDto>> GetListAsync(ProductionAreaTypeGetListInput input)
    {
        return _service.GetListAsync(input);
    }
    
    /// <summary>
    /// Takes no filter and is not virtual; the literal all segment outranks {id}, so GET
    /// .../area-type/all lands here rather than in GetAsync.
    /// </summary>
    [HttpGet]
    [Route("all")]
    public Task<ListResultDto<ProductionAreaTypeDto>> GetAllListAsync()
    {
        return _service.GetAllListAsync();
    }
}
