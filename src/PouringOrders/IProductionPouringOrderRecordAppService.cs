/*
 * Pouring record contract: standard CRUD plus a page joined with component details, the latest
 * record of a component, a prefilled default, and two CheckAsync overloads told apart only by
 * input type, one for security and one for quality, each logged and listed by
 * GetCheckRecordListAsync.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.PouringOrders;

public interface IProductionPouringOrderRecordAppService : ICrudAppService<ProductionPouringOrderRecordDto, Guid,
    ProductionPouringOrderRecordGetListInput, CreateProductionPouringOrderRecordDto, UpdateProductionPouringOrderRecordDto>
{
    Task<PagedResultDto<ProductionComponentPouringOrderRecordDto>> GetComponentListAsync(ProductionPouringOrderRecordGetListInput input);

    Task<ProductionPouringOrderRecordDto> GetByComponentIdAsync(Guid componentId);

    Task<ProductionPouringOrderRecordDto> GetDefaultAsync(Guid componentId);

    Task<ProductionPouringOrderRecordDto> CheckAsync(Guid id, ProductionPouringOrderRecordSecurityCheckInputDto input);

    Task<ProductionPouringOrderRecordDto> CheckAsync(Guid id, ProductionPouringOrderRecordQualityCheckInputDto input);

    Task<ListResultDto<ProductionPouringOrderCheckRecordDto>> GetCheckRecordListAsync(Guid id);
}
