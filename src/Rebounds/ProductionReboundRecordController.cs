/*
 * Offers read-only HTTP access to rebound records, passing the get-by-id and paged-list calls
 * unchanged to an injected service of the same interface the controller implements. Both actions
 * live under /api/ics/production/rebounds/record and add no logic of their own.
 */
using Zalvotia.Ics.Production.Rebounds;
using Zalvotia.Ics.Production.Rebounds.Dtos;
using Microsoft.AspNetCore.Mvc;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Rebounds
{
    [RemoteService(Name = "Production")]
    [Route("/api/ics/production/rebounds/record")]
    public class ProductionReboundRecordController : ProductionController, IProductionReboundRecordAppService
    {
        /// <summary>
        /// Target of both actions; assigned once from dependency injection.
        /// </summary>
        private readonly IProductionReboundRecordAppService _service;

        public ProductionReboundRecordController(IProductionReboundRecordAppService service)
        {
            _service = service;
        }
        /// <summary>
        /// 根据id获取回弹记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<ProductionReboundRecordDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }
        /// <summary>
        /// 获取回弹记录列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<ProductionReboundRecordDto>> GetListAsync(ProductionReboundRecordGetListInput input)
        {
            // Filtering and paging come from the input and are applied by the service; the paged
            // result is returned as is.
            return _service.GetListAsync(input);
        }
    }
}
