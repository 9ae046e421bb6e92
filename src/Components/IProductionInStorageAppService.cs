/*
 * Contract for storing components by gantry: assign a component to a gantry, read which component
 * a gantry holds, then submit to move that component into a storage.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Components;

public interface IProductionInStorageAppService : IApplicationService
{
    Task SubmitAsync(ProductionInStorageSubmitDto input);

    Task<ProductionInStorageCurrentComponentDto> AddCurrentComponentAsync(ProductionOutStorageCurrentComponentInputDto input);

    Task<ProductionInStorageCurrentComponentDto> GetCurrentComponentAsync(Guid gantryId);
}
