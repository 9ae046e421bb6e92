/*
 * Exposes a single GET endpoint that returns the component field list by forwarding to an injected
 * IProductionComponentFieldAppService.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production.Components;

/// <summary>
/// Unlike the sibling controllers it derives from no ProductionController base and only implements
/// the service interface it forwards to.
/// </summary>
[RemoteService(IsEnabled = true, Name = "Production")]
[Route("/api/ics/production/components/field")]
public class ProductionComponentFieldController : IProductionComponentFieldAppService
{
    private readonly IProductionComponentFieldAppService _service;

    public ProductionComponentFieldController(IProductionComponentFieldAppService service)
    {
        _service = service;
    }

    [HttpGet] 
    [Route("")] 
    public virtual Task<ListResultDto<ProductionComponentFieldDto>> GetListAsync()
    {
        return _service.GetListAsync();
    }
}
