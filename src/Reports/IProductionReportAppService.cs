/*
 * Read-only reporting contract over components and pedestals: pedestal occupancy by group and
 * area, monthly planned pedestal counts, project progress and count breakdowns, overall totals,
 * and date-window reports. The last four methods share one request type holding the window and
 * optional project, and return plain lists instead of ListResultDto.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Reports.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Reports;

public interface IProductionReportAppService : IApplicationService
{
    Task<ListResultDto<ProductionPedestalDto>> GetPedestalListAsync(Guid groupId);

    /// <summary>
    /// A null or empty type counts components of every type.
    /// </summary>
    Task<ListResultDto<ProductionTimeCountReportDto>> GetPedestalMonthlyCountListAsync(string type);

    Task<ListResultDto<ProductionPedestalAreaReportDto>> GetPedestalAreaReportAsync(Guid areaId);

    Task<ListResultDto<ProductionPedestalAreaReportDto>> GetProductionPedestalCountListAsync();

    Task<ListResultDto<ProjectProgressDto>> GetProjectProgressListAsync();

    Task<ListResultDto<ProjectCountListDto>> GetProjectCountListAsync(ProjectCountListRequestDto input);

    Task<GetTotlaCountDto> GetTotlaCountAsync();

    Task<List<ProductionReportMonthlyDto>> GetMonthlyListAsync(ProductionReportMonthlyRequestDto input);

    Task<List<ProductionReportProgressDto>> GetProgressListAsync(ProductionReportMonthlyRequestDto input);

    Task<List<ProductionReportMonthlyStatementDto>> GetMonthlyStatementListAsync(ProductionReportMonthlyRequestDto input);

    Task<List<ProductionReportYearlyStatementDto>> GetYearlyStatementListAsync(ProductionReportMonthlyRequestDto input);
}
