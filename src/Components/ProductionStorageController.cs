/*
 * Serves the list of components currently held in a given storage yard. It takes the storage id
 * and delegates to the injected storage application service, whose interface the controller also
 * implements. The result comes back as a list wrapper without paging.
 */
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Production.Components.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production.Components;

[RemoteService(Name = "Production")]
[Route("/api/ics/production/components/storage")]
public class ProductionStorageController : ProductionController, IProductionStorageAppService
{
    private readonly IProductionStorageAppService _service;

    public ProductionStorageController(IProductionStorageAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// 获取当前堆场里面的构件
    /// </summary>
    [HttpGet]
    [Route("component-list")]
    public virtual Task<ListResultDto<ProductionComponentDto>> GetStorageComponentListAsync(Guid storageId)
    {
        // The storage id is taken from the query string. The call returns whatever list the
        // service builds for that yard, with no filtering here.
        return _service.GetStorageComponentListAsync(storageId);
    }
}
