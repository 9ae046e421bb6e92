/*
 * Contract for component CRUD plus per-stage operations and reports. Each Submit method records
 * one stage on one component by id, and the matching Delete method clears the same fields on many
 * components at once. The report methods take a component type, where null or empty means all
 * types, and count a stage by whether its time is set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.PrefabricationYard.Productions.Dtos;
using Zalvotia.Ics.ProjectManagement.Parts.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Components;

public interface IProductionComponentAppService : ICrudAppService<ProductionComponentDto, Guid,
    ProductionComponentGetListInput, CreateProductionComponentDto, UpdateProductionComponentDto>
{
    Task<IEnumerable<PrefabricationYardProductionTypeDto>> GetComponentTypeListAsync();

    Task SubmitPlanAsync(Guid id, DateTime time, string remark, Guid? pedestalId);

    Task DeletePlanAsync(Guid[] ids);

    Task SubmitMonthlyPlanAsync(Guid id, DateTime time);

    Task SubmitInStorageAsync(Guid id, DateTime time, string remark, Guid? pedestalId);

    Task DeleteInStorageAsync(Guid[] ids);

    Task SubmitOutStorageAsync(Guid id, DateTime time, string remark);

    Task DeleteOutStorageAsync(Guid[] ids);

    Task SubmitSprayCuringStartAsync(Guid id, DateTime time);

    Task SubmitSprayCuringEndAsync(Guid id, DateTime time);

    /// <summary>
    /// Returns the counts of all, planned, stored and taken-out components for one type.
    /// </summary>
    Task<ProductionComponentAllCountReportDto> GetCountReportListAsync(string type);

    Task<ListResultDto<ProductionComponentTimeCountReportDto>> GetPlanReportListAsync(string type);

    Task<ListResultDto<ProductionComponentTimeCountReportDto>> GetInStorageReportListAsync(string type);

    Task<ListResultDto<InStorageCountReportDto>> GetInStorageCountReportAsync();

    /// <summary>
    /// Groups the filtered components by straddle type and beam order, and pages over the groups
    /// rather than over the components.
    /// </summary>
    Task<PagedResultDto<ProductionComponentBeamOrderDto>> GetBeamOrderListAsync(ProductionComponentGetListInput input);

    Task CreateListAsync(List<CreateProductionComponentDto> input);

    Task<ListResultDto<string>> GetAllStraddleTypeListAsync(GetAllStraddleTypeListInputDto input);

    Task<ListResultDto<string>> GetAllBeamOrderListAsync(GetAllBeamOrderListInputDto input);
}
