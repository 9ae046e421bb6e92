/*
 * Exposes production component operations over HTTP, forwarding every action unchanged to an
 * injected IProductionComponentAppService. The controller also implements that interface, so each
 * action shares the service's signature and returns the service's task without awaiting it.
 * Create, read, update, delete and paged listing use the empty and {id} templates, told apart by
 * HTTP verb. Plan, storage, spray curing, report and lookup actions use literal sub-routes. The
 * controller holds no logic of its own beyond routing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.PrefabricationYard.Productions.Dtos;
using Zalvotia.Ics.ProjectManagement.Parts.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Production.Components
{
    /// <summary>
    /// Enables the class as an ABP remote service named Production; every action template is
    /// appended to this prefix, so {id} becomes /api/ics/production/components/component/{id}.
    /// </summary>
    [RemoteService(IsEnabled = true, Name = "Production")]
    [Route("/api/ics/production/components/component")]
    public class ProductionComponentController : ProductionController, IProductionComponentAppService
    {
        /// <summary>
        /// Set once by the constructor and read by every action; the controller keeps no other
        /// state.
        /// </summary>
        private readonly IProductionComponentAppService _service;

        public ProductionComponentController(IProductionComponentAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// An empty template maps POST to the prefix itself; the same path with GET goes to
        /// GetListAsync, so the verb alone selects the action.
        /// </summary>
        [HttpPost]
        [Route("")]
        public virtual Task<ProductionComponentDto> CreateAsync(CreateProductionComponentDto input)
        {
            return _service.CreateAsync(input);
        }

        [HttpPut]
        [Route("{id}")]
        public virtual Task<ProductionComponentDto> UpdateAsync(Guid id, UpdateProductionComponentDto input)
        {
            return _service.UpdateAsync(id, input);
        }

        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(Guid id)
        {
            return _service.DeleteAsync(id);
        }

        /// <summary>
        /// Literal GET routes below such as count-report or beam-order-list take precedence over
        /// this {id} parameter in routing, so GET .../component/count-report reaches
        /// GetCountReportListAsync, not this action.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<ProductionComponentDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<ProductionComponentDto>> GetListAsync(ProductionComponentGetListInput input)
        {
            return _service.GetListAsync(input);
        }

        /// <summary>
        /// Mapped to POST even though it only returns a list, so callers must send POST to
        /// component-type.
        /// </summary>
        [HttpPost]
        [Route("component-type")]
        public virtual Task<IEnumerable<PrefabricationYardProductionTypeDto>> GetComponentTypeListAsync()
        {
            return _service.GetComponentTypeListAsync();
        }

        /// <summary>
        /// Unlike the {id} actions, id here is not part of the route template, so it and the other
        /// arguments are not taken from the path.
        /// </summary>
        [HttpPost]
        [Route("submit-plan")]
        public virtual Task SubmitPlanAsync(Guid id, DateTime time, string remark, Guid? pedestalId)
        {
            return _service.SubmitPlanAsync(id, time, remark, pedestalId);
        }


        [HttpPost]
        [Route("delete-plan")]
        public virtual Task DeletePlanAsync(Guid[] ids)
        {
            return _service.DeletePlanAsync(ids);
        }

        [HttpPost]
        [Route("submit-monthly-plan")]
        public virtual Task SubmitMonthlyPlanAsync(Guid id, DateTime time)
        {
            return _service.SubmitMonthlyPlanAsync(id, time);
        }

        [HttpPost]
        [Route("submit-in-storage")]
        public virtual Task SubmitInStorageAsync(Guid id, DateTime time, string remark, Guid? pedestalId)
        {
            return _service.SubmitInStorageAsync(id, time, remark, pedestalId);
        }

        [HttpPost]
        [Route("delete-in-storage")]
        public virtual Task DeleteInStorageAsync(Guid[] ids)
        {
            return _service.DeleteInStorageAsync(ids);
        }

        [HttpPost]
        [Route("submit-out-storage")]
        public virtual Task SubmitOutStorageAsync(Guid id, DateTime time, string remark)
        {
            return _service.SubmitOutStorageAsync(id, time, remark);
        }

        [HttpPost]
        [Route("delete-out-storage")]
        public virtual Task DeleteOutStorageAsync(Guid[] ids)
        {
            return _service.DeleteOutStorageAsync(ids);
        }

        [HttpPost]
        [Route("submit-spray-curing-start")]
        public virtual Task SubmitSprayCuringStartAsync(Guid id, DateTime time)
        {
            return _service.SubmitSprayCuringStartAsync(id, time);
        }

        [HttpPost]
        [Route("submit-spray-curing-end")]
        public virtual Task SubmitSprayCuringEndAsync(Guid id, DateTime time)
        {
            return _service.SubmitSprayCuringEndAsync(id, time);
        }

        /// <summary>
        /// When type is omitted the service receives null, and what that selects is up to the
        /// service; the same holds for the two report actions that follow.
        /// </summary>
        [HttpGet]
        [Route("count-report")]
        public virtual Task<ProductionComponentAllCountReportDto> GetCountReportListAsync(string? type = null)
        {
            return _service.GetCountReportListAsync(type);
        }

        [HttpGet]
        [Route("plan-report")]
        public virtual Task<ListResultDto<ProductionComponentTimeCountReportDto>> GetPlanReportListAsync(string? type = null)
        {
            return _service.GetPlanReportListAsync(type);
        }

        [HttpGet]
        [Route("instorage-report")]
        public virtual Task<ListResultDto<ProductionComponentTimeCountReportDto>> GetInStorageReportListAsync(string? type = null)
        {
            return _service.GetInStorageReportListAsync(type);
        }

        [HttpGet]
        [Route("instorage-count-report")]
        public virtual Task<ListResultDto<InStorageCountReportDto>> GetInStorageCountReportAsync()
        {
            return _service.GetInStorageCountReportAsync();
        }

        [HttpGet]
        [Route("beam-order-list")]
        public virtual Task<PagedResultDto<ProductionComponentBeamOrderDto>> GetBeamOrderListAsync(ProductionComponentGetListInput input)
        {
            return _service.GetBeamOrderListAsync(input);
        }

        /// <summary>
        /// Batch counterpart of CreateAsync: the whole list goes to the service in one call and
        /// nothing is returned to the client.
        /// </summary>
        [HttpPost]
        [Route("create-list")]
        public virtual Task CreateListAsync(List<CreateProductionComponentDto> input)
        {
            return _service.CreateListAsync(input);
        }

        /// <summary>
        /// Like GetBeamOrderListAsync, this is a GET whose DTO argument has no route placeholder;
        /// the results are bare strings in a ListResultDto.
        /// </summary>
        [HttpGet]
        [Route("all-straddle-type")]
        public virtual Task<ListResultDto<string>> GetAllStraddleTypeListAsync(GetAllStraddleTypeListInputDto input)
        {
            return _service.GetAllStraddleTypeListAsync(input);
        }

        [HttpGet]
        [Route("all-beam-order")]
        public virtual Task<ListResultDto<string>> GetAllBeamOrderListAsync(GetAllBeamOrderListInputDto input)
        {
            return _service.GetAllBeamOrderListAsync(input);
        }
    }
}
