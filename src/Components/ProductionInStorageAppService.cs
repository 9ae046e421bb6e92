/*
 * Moves components through a gantry into storage, with the component's GantryId as the shared
 * state. AddCurrentComponentAsync assigns a component to a gantry and unassigns any other
 * component on it. GetCurrentComponentAsync reads that assignment, and SubmitAsync stores the
 * assigned component and frees the gantry, so an assignment must come before a submit.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Production.Components;

public class ProductionInStorageAppService : ProductionAppService, IProductionInStorageAppService
{
    private readonly IRepository<ProductionComponent, Guid> _repository;

    public ProductionInStorageAppService(IRepository<ProductionComponent, Guid> repository)
    {
        _repository = repository;
    }

    public async Task SubmitAsync(ProductionInStorageSubmitDto input)
    {
        // FirstAsync throws when no component is on the gantry, so a submit without an earlier
        // assignment fails before anything changes.
        var component = await (await _repository.GetQueryableAsync()).FirstAsync(x => x.GantryId == input.GantryId);
        component.StorageId = input.StorageId;
        // The storage time comes from the server's local clock at submit, not from the caller.
        component.InStorageTime = DateTime.Now;
        component.InStoragePedestalId = input.PedestalId;
        component.InStorageRemark = input.Remark;
        // Clearing GantryId frees the gantry, so GetCurrentComponentAsync then returns null for
        // it.
        component.GantryId = null;
        await _repository.UpdateAsync(component);
    }

    public async Task<ProductionInStorageCurrentComponentDto> AddCurrentComponentAsync(ProductionOutStorageCurrentComponentInputDto input)
    {
        var component = await _repository.GetAsync(input.ComponentId);
        // Other components already on this gantry are unassigned, so the gantry ends up holding
        // only this one. A component that was on another gantry moves to this one.
        var others = await (await _repository.GetQueryableAsync())
            .Where(x => x.GantryId == input.GantryId && x.Id != component.Id).ToListAsync();
        others.ForEach(x => x.GantryId = null);
        component.GantryId = input.GantryId;
        // Saves the unassigned components and the newly assigned one in one call.
        await _repository.UpdateManyAsync(others.Append(component));
        return ToCurrentComponent(component);
    }

    public async Task<ProductionInStorageCurrentComponentDto> GetCurrentComponentAsync(Guid gantryId)
    {
        var component = await (await _repository.GetQueryableAsync()).FirstOrDefaultAsync(x => x.GantryId == gantryId);
        return component == null ? null : ToCurrentComponent(component);
    }

    private static ProductionInStorageCurrentComponentDto ToCurrentComponent(ProductionComponent component)
    {
        return new ProductionInStorageCurrentComponentDto
        {
            GantryId = component.GantryId.Value,
            ComponentId = component.Id,
            No = component.No,
            StraddleType = component.StraddleType,
            BeamOrder = component.BeamOrder
        };
    }
}
