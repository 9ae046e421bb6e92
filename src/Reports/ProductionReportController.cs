/*
 * Exposes production reports over HTTP GET under /api/ics/production/reports. Each action passes
 * its arguments unchanged to the injected report application service and returns that service's
 * task. The controller implements the same service interface, so its actions match the contract
 * one for one. It adds only routing, with no checks, caching or mapping of its own.
 */
using Zalvotia.Ics.Production.Reports.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production.Reports;

[RemoteService(Name = "Production")]
[Route("/api/ics/production/reports")]
public class ProductionReportController : ProductionController, IProductionReportAppService
{
    /// <summary>
    /// The service that builds every report; this controller holds no other state.
    /// </summary>
    private readonly IProductionReportAppService _service;

    /// <summary>
    /// Receives the report service through dependency injection; every action below calls this one
    /// instance.
    /// </summary>
    public ProductionReportController(IProductionReportAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// Only this action is virtual, so it alone can be overridden by a subclass or proxy.
    /// </summary>
    [HttpGet]
    [Route("pedestal-list")]
    public virtual Task<ListResultDto<ProductionPedestalDto>> GetPedestalListAsync(Guid groupId)
    {
        return _service.GetPedestalListAsync(groupId);
    }

    /// <summary>
    /// The type string is forwarded as given; which values are accepted is up to the service.
    /// </summary>
    [HttpGet]
    [Route("pedestal-monthly-count")]
    public Task<ListResultDto<ProductionTimeCountReportDto>> GetPedestalMonthlyCountListAsync(string type)
    {
        return _service.GetPedestalMonthlyCountListAsync(type);
    }

    [HttpGet]
    [Route("pedestal-area")]
    public Task<ListResultDto<ProductionPedestalAreaReportDto>> GetPedestalAreaReportAsync(Guid areaId)
    {
        return _service.GetPedestalAreaReportAsync(areaId);
    }

    [HttpGet]
    [Route("production-pedestal-count")]
    public Task<ListResultDto<ProductionPedestalAreaReportDto>> GetProductionPedestalCountListAsync()
    {
        return _service.GetProductionPedestalCountListAsync();
    }

    [HttpGet]
    [Route("project-progress")]
    public Task<ListResultDto<ProjectProgressDto>> GetProjectProgressListAsync()
    {
        return _service.GetProjectProgressListAsync();
    }

    [HttpGet]
    [Route("project-count")]
    public Task<ListResultDto<ProjectCountListDto>> GetProjectCountListAsync(ProjectCountListRequestDto input)
    {
        return _service.GetProjectCountListAsync(input);
    }

    /// <summary>
    /// Returns one summary object rather than a list.
    /// </summary>
    [HttpGet]
    [Route("total-count")]
    public Task<GetTotlaCountDto> GetTotlaCountAsync()
    {
        return _service.GetTotlaCountAsync();
    }

    /// <summary>
    /// The monthly, progress and both statement actions take the same
    /// ProductionReportMonthlyRequestDto and return plain lists rather than ListResultDto wrappers.
    /// </summary>
    [HttpGet]
    [Route("monthly")]
    public Task<List<ProductionReportMonthlyDto>> GetMonthlyListAsync(ProductionReportMonthlyRequestDto input)
    {
        return _service.GetMonthlyListAsync(input);
    }

    [HttpGet]
    [Route("progress")]
    public Task<List<ProductionReportProgressDto>> GetProgressListAsync(ProductionReportMonthlyRequestDto input)
    {
        return _service.GetProgressListAsync(input);
    }

    [HttpGet]
    [Route("monthly-statemnt")]
    public Task<List<ProductionReportMonthlyStatementDto>> GetMonthlyStatementListAsync(ProductionReportMonthlyRequestDto input)
    {
        return _service.GetMonthlyStatementListAsync(input);
    }
    [HttpGet]
    [Route("yearly-statemnt")]
    public Task<List<ProductionReportYearlyStatementDto>> GetYearlyStatementListAsync(ProductionReportMonthlyRequestDto input)
    {
        return _service.GetYearlyStatementListAsync(input);
    }
}
