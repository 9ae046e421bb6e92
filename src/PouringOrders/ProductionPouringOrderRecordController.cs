/*
 * Serves pouring-record operations over HTTP by passing each action, unchanged, to an injected
 * implementation of the same application-service interface that the controller itself implements.
 * Requests arrive under /api/ics/production/pouring-orders/record, and whatever the service
 * returns or throws goes back as is. Validation, storage and the check rules therefore all sit in
 * that service. The only state is the service reference set by the constructor.
 */
using Zalvotia.Ics.Production.PouringOrders;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Microsoft.AspNetCore.Mvc;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.PouringOrders;

/// <summary>
/// Groups the actions under the Production remote-service name and sets the base path that each
/// action's relative route is appended to.
/// </summary>
[RemoteService(Name = "Production")]
[Route("/api/ics/production/pouring-orders/record")]
public class ProductionPouringOrderRecordController :ProductionController, IProductionPouringOrderRecordAppService
{
    /// <summary>
    /// Target of every action below; set once from dependency injection and never reassigned.
    /// </summary>
    private readonly IProductionPouringOrderRecordAppService _service;

    public ProductionPouringOrderRecordController(IProductionPouringOrderRecordAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// 新增浇筑记录
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("")]
    public virtual Task<ProductionPouringOrderRecordDto> CreateAsync(CreateProductionPouringOrderRecordDto input)
    {
        return _service.CreateAsync(input);
    }
    /// <summary>
    /// 更新浇筑记录
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpPut]
    [Route("{id}")]
    public virtual Task<ProductionPouringOrderRecordDto> UpdateAsync(Guid id, UpdateProductionPouringOrderRecordDto input)
    {
        return _service.UpdateAsync(id, input);
    }
    /// <summary>
    /// 删除浇筑记录
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _service.DeleteAsync(id);
    }
    /// <summary>
    /// 根据id获取浇筑记录
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<ProductionPouringOrderRecordDto> GetAsync(Guid id)
    {
        // Literal GET segments such as component, by-component-id and default outrank this {id}
        // template in ASP.NET Core routing, so those requests never reach this action.
        return _service.GetAsync(id);
    }
    /// <summary>
    /// 获取浇筑记录列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [Route("")]
    [HttpGet]
    public virtual Task<PagedResultDto<ProductionPouringOrderRecordDto>> GetListAsync(ProductionPouringOrderRecordGetListInput input)
    {
        return _service.GetListAsync(input);
    }
    /// <summary>
    /// 获取构建（部品）浇筑记录列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [Route("component")]
    [HttpGet]
    public  Task<PagedResultDto<ProductionComponentPouringOrderRecordDto>> GetComponentListAsync(ProductionPouringOrderRecordGetListInput input)
    {
        // Takes the same list input as GetListAsync but returns component-level rows built by the
        // service.
        return _service.GetComponentListAsync(input);
    }
    /// <summary>
    /// 根据构建id获取浇 筑记录信息
    /// </summary>
    [Route("by-component-id")]
    [HttpGet]
    public Task<ProductionPouringOrderRecordDto> GetByComponentIdAsync(Guid componentId)
    {
        // componentId is not part of any route template, so it is bound from request values such
        // as the query string rather than from the path.
        return _service.GetByComponentIdAsync(componentId);
    }
    /// <summary>
    /// 根据构建id获取默认的浇筑记录
    /// </summary>
    /// <param name="componentId"></param>
    /// <returns></returns>
    [Route("default")]
    [HttpGet]
    public Task<ProductionPouringOrderRecordDto> GetDefaultAsync(Guid componentId)
    {
        // Takes the same argument as GetByComponentIdAsync on its own route; which record counts
        // as the default is decided by the service.
        return _service.GetDefaultAsync(componentId);
    }
    /// <summary>
    /// 质检生产明细（安检检查记录）
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    [Route("security-check")]
    [HttpPost]
    public Task<ProductionPouringOrderRecordDto> CheckAsync(Guid id, ProductionPouringOrderRecordSecurityCheckInputDto input)
    {
        // The two CheckAsync overloads differ only in the input DTO type: the route picks the
        // action, and that type picks which service overload runs. id is not in the route, so it
        // is not taken from the path.
        return _service.CheckAsync(id, input);
    }
    /// <summary>
    /// 质检生产明细（质量）
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    [Route("quality-check")]
    [HttpPost]
    public Task<ProductionPouringOrderRecordDto> CheckAsync(Guid id, ProductionPouringOrderRecordQualityCheckInputDto input)
    {
        return _service.CheckAsync(id, input);
    }
    /// <summary>
    /// 获取质检记录列表
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [Route("check-record-list")]
    [HttpGet]
    public Task<ListResultDto<ProductionPouringOrderCheckRecordDto>> GetCheckRecordListAsync(Guid id)
    {
        // Returns the check records the service finds for this id as an unpaged list.
        return _service.GetCheckRecordListAsync(id);
    }

}
