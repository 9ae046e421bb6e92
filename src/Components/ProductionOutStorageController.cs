/*
 * Binds the out-storage route and stores the injected out-storage service. No action methods are
 * declared in this class.
 */
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Zalvotia.Ics.Production.Components.Dtos;

namespace Zalvotia.Ics.Production.Components;

[RemoteService(Name = "Production")]
[Route("/api/ics/production/components/out-storage")]
public class ProductionOutStorageController : ProductionController, IProductionOutStorageAppService
{
    /// <summary>
    /// Kept for delegation, though no member in this class reads it.
    /// </summary>
    private readonly IProductionOutStorageAppService _service;

    public ProductionOutStorageController(IProductionOutStorageAppService service)
    {
        _service = service;
    }

}
