using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Reports.Dtos;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Production.Reports;

public class ProductionReportAppService : ProductionAppService, IProductionReportAppService
{
    public Task<ListResultDto<ProductionPedestalDto>> GetPedestalListAsync(Guid groupId) => throw new NotImplementedException();

    public Task<ListResultDto<ProductionTimeCountReportDto>> GetPedestalMonthlyCountListAsync(string type) => throw new NotImplementedException();

    public Task<ListResultDto<ProductionPedestalAreaReportDto>> GetPedestalAreaReportAsync(Guid areaId) => throw new NotImplementedException();

    public Task<ListResultDto<ProductionPedestalAreaReportDto>> GetProductionPedestalCountListAsync() => throw new NotImplementedException();

    public Task<ListResultDto<ProjectProgressDto>> GetProjectProgressListAsync() => throw new NotImplementedException();

    public Task<ListResultDto<ProjectCountListDto>> GetProjectCountListAsync(ProjectCountListRequestDto input) => throw new NotImplementedException();

    public Task<GetTotlaCountDto> GetTotlaCountAsync() => throw new NotImplementedException();

    public Task<List<ProductionReportMonthlyDto>> GetMonthlyListAsync(ProductionReportMonthlyRequestDto input) => throw new NotImplementedException();

    public Task<List<ProductionReportProgressDto>> GetProgressListAsync(ProductionReportMonthlyRequestDto input) => throw new NotImplementedException();

    public Task<List<ProductionReportMonthlyStatementDto>> GetMonthlyStatementListAsync(ProductionReportMonthlyRequestDto input) => throw new NotImplementedException();

    public Task<List<ProductionReportYearlyStatementDto>> GetYearlyStatementListAsync(ProductionReportMonthlyRequestDto input) => throw new NotImplementedException();
}
