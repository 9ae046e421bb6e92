/*
 * Lists the components currently held in one storage: rows with the given StorageId that have an
 * in-storage time but no out-storage time, ordered by No and mapped to DTOs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Components;

public class ProductionStorageAppService : ProductionAppService, IProductionStorageAppService
{
    private readonly IRepository<ProductionComponent, Guid> _repository;

    public ProductionStorageAppService(IRepository<ProductionComponent, Guid> repository)
    {
        _repository = repository;
    }

    public async Task<ListResultDto<ProductionComponentDto>> GetStorageComponentListAsync(Guid storageId)
    {
        // A component that has left (OutStorageTime set) or never arrived (InStorageTime null) is
        // excluded; an unknown storageId simply yields an empty list.
        var list = await (await _repository.GetQueryableAsync())
            .Where(x => x.StorageId == storageId && x.InStorageTime != null && x.OutStorageTime == null)
            .OrderBy(x => x.No).ToListAsync();
        return new ListResultDto<ProductionComponentDto>(list.Select(ObjectMapper.Map<ProductionComponent, ProductionComponentDto>).ToList());
    }
}
