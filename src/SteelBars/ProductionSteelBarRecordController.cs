/*
 * Serves steel bar records read-only over HTTP GET, either one record by id or a paged list. Both
 * calls pass unchanged to the injected record application service, whose interface the controller
 * also implements.
 */
using Zalvotia.Ics.Production.SteelBars.Dtos;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production.SteelBars;

[RemoteService(Name = "Production")]
[Route("/api/ics/production/steelbars/record")]
public class ProductionSteelBarRecordController : ProductionController, IProductionSteelBarRecordAppService
{
    private readonly IProductionSteelBarRecordAppService _service;

    public ProductionSteelBarRecordController(IProductionSteelBarRecordAppService service)
    {
        _service = service;
    }
    [HttpGet]
    [Route("{id}")]
    public virtual Task<ProductionSteelBarRecordDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    /// <summary>
    /// The empty route maps plain GETs on the base path here; the input object carries the list
    /// options, and the result holds one page plus a total count.
    /// </summary>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ProductionSteelBarRecordDto>> GetListAsync(ProductionSteelBarRecordGetListInput input)
    {
        return _service.GetListAsync(input);
    }
}
