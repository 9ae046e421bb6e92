/*
 * Manages pouring records: base CRUD plus a component-joined page, the latest record per
 * component, a prefilled default, and security and quality checks. Each check sets the record's
 * flag and goes through SaveCheckAsync, which appends a check-record row and updates the record.
 * GetCheckRecordListAsync reads those rows back oldest first. Beyond the base repository it keeps
 * one repository for components and one for check records.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.PouringOrders;

public class ProductionPouringOrderRecordAppService : CrudAppService<ProductionPouringOrderRecord, ProductionPouringOrderRecordDto,
    Guid, ProductionPouringOrderRecordGetListInput, CreateProductionPouringOrderRecordDto, UpdateProductionPouringOrderRecordDto>,
    IProductionPouringOrderRecordAppService
{
    private readonly IRepository<ProductionComponent, Guid> _componentRepository;
    private readonly IRepository<ProductionPouringOrderCheckRecord, Guid> _checkRecordRepository;

    public ProductionPouringOrderRecordAppService(IRepository<ProductionPouringOrderRecord, Guid> repository,
        IRepository<ProductionComponent, Guid> componentRepository,
        IRepository<ProductionPouringOrderCheckRecord, Guid> checkRecordRepository) : base(repository)
    {
        _componentRepository = componentRepository;
        _checkRecordRepository = checkRecordRepository;
    }

    protected override async Task<IQueryable<ProductionPouringOrderRecord>> CreateFilteredQueryAsync(ProductionPouringOrderRecordGetListInput input)
    {
        var query = await Repository.GetQueryableAsync();
        // A null ComponentId keeps every record; Id as a second key fixes the order of records
        // with equal start times, so pages split the same way on each call.
        return query.Where(x => input.ComponentId == null || x.ComponentId == input.ComponentId)
            .OrderBy(x => x.StartTime).ThenBy(x => x.Id);
    }

    public async Task<PagedResultDto<ProductionComponentPouringOrderRecordDto>> GetComponentListAsync(ProductionPouringOrderRecordGetListInput input)
    {
        // Inner join: a record whose component row is missing appears neither in the page nor in
        // the count.
        var query = (await CreateFilteredQueryAsync(input)).Join(await _componentRepository.GetQueryableAsync(),
            x => x.ComponentId, c => c.Id, (x, c) => new { Record = x, c.No, c.StraddleType, c.BeamOrder });
        // Counted before paging; with 45 matches, SkipCount 40 and MaxResultCount 10 the page
        // holds 5 items and totalCount is 45.
        var totalCount = await query.CountAsync();
        var list = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        // Component fields are set first; the record's fields are mapped onto the same instance.
        return new PagedResultDto<ProductionComponentPouringOrderRecordDto>(totalCount, list.Select(x => ObjectMapper.Map(x.Record,
            new ProductionComponentPouringOrderRecordDto { No = x.No, StraddleType = x.StraddleType, BeamOrder = x.BeamOrder })).ToList());
    }

    public async Task<ProductionPouringOrderRecordDto> GetByComponentIdAsync(Guid componentId)
    {
        var record = await (await Repository.GetQueryableAsync()).Where(x => x.ComponentId == componentId)
            .OrderByDescending(x => x.StartTime).FirstOrDefaultAsync();
        // No record for the component yields null instead of an exception.
        return record == null ? null : ObjectMapper.Map<ProductionPouringOrderRecord, ProductionPouringOrderRecordDto>(record);
    }

    public async Task<ProductionPouringOrderRecordDto> GetDefaultAsync(Guid componentId)
    {
        // The component is read only when no record exists, as ?? evaluates its right side lazily;
        // the unsaved default has an empty Id, and an unknown componentId makes GetAsync throw.
        return await GetByComponentIdAsync(componentId) ?? new ProductionPouringOrderRecordDto
        {
            ComponentId = componentId,
            CubicMeter = (await _componentRepository.GetAsync(componentId)).CubicMeter
        };
    }

    public async Task<ProductionPouringOrderRecordDto> CheckAsync(Guid id, ProductionPouringOrderRecordSecurityCheckInputDto input)
    {
        // An unknown id throws here, before any flag change or log row.
        var record = await Repository.GetAsync(id);
        // Each check overwrites the flag, so it reflects the latest result; earlier results remain
        // only in the check records.
        record.SecurityCheckPassed = input.IsPassed;
        return await SaveCheckAsync(record, "Security", input.IsPassed, input.Remark);
    }

    public async Task<ProductionPouringOrderRecordDto> CheckAsync(Guid id, ProductionPouringOrderRecordQualityCheckInputDto input)
    {
        var record = await Repository.GetAsync(id);
        record.QualityCheckPassed = input.IsPassed;
        return await SaveCheckAsync(record, "Quality", input.IsPassed, input.Remark);
    }

    public async Task<ListResultDto<ProductionPouringOrderCheckRecordDto>> GetCheckRecordListAsync(Guid id)
    {
        // An id with no checks yields an empty list.
        var list = await (await _checkRecordRepository.GetQueryableAsync()).Where(x => x.PouringOrderRecordId == id)
            .OrderBy(x => x.Time).ToListAsync();
        return new ListResultDto<ProductionPouringOrderCheckRecordDto>(
            list.Select(ObjectMapper.Map<ProductionPouringOrderCheckRecord, ProductionPouringOrderCheckRecordDto>).ToList());
    }

    private async Task<ProductionPouringOrderRecordDto> SaveCheckAsync(ProductionPouringOrderRecord record, string type, bool isPassed, string remark)
    {
        // The log row goes in before the record update, stamped with the server's local time.
        await _checkRecordRepository.InsertAsync(new ProductionPouringOrderCheckRecord
        {
            PouringOrderRecordId = record.Id,
            Type = type,
            IsPassed = isPassed,
            Remark = remark,
            Time = DateTime.Now
        });
        return ObjectMapper.Map<ProductionPouringOrderRecord, ProductionPouringOrderRecordDto>(await Repository.UpdateAsync(record));
    }
}
