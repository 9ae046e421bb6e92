/*
 * Exposes processes settings through standard HTTP create, read, update, delete and paged list
 * actions. Each forwards its arguments to an injected IProductionProcessesSettingAppService and
 * returns that service's task without awaiting it, so results and exceptions come straight from
 * the service. Unlike the area type controller it has no unpaged all lookup.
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
[Route("/api/ics/production/infos/processes-setting")]
public class ProductionProcessesSettingController : ProductionController, IProductionProcessesSettingAppService
{
    private readonly IProductionProcessesSettingAppService _service;

    public ProductionProcessesSettingController(IProductionProcessesSettingAppService service)
    {
        _service = service;
    }

    [HttpPost]
    [Route("")]
    public virtual Task<ProductionProcessesSettingDto> CreateAsync(CreateProductionProcessesSettingDto input)
    {
        return _service.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<ProductionProcessesSettingDto> UpdateAsync(Guid id, UpdateProductionProcessesSettingDto input)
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
    public virtual Task<ProductionProcessesSettingDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    /// <summary>
    /// GET on the bare prefix lists, while GET with a Guid segment goes to GetAsync; paging and
    /// filtering come from ProductionProcessesSettingGetListInput as handled by the service.
    /// </summary>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ProductionProcessesSettingDto>> GetListAsync(ProductionProcessesSettingGetListInput input)
    {
        return _service.GetListAsync(input);
    }
}
