/*
 * Contract for listing the components held by one storage, chosen by its id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Components;

public interface IProductionStorageAppService : IApplicationService
{
    Task<ListResultDto<ProductionComponentDto>> GetStorageComponentListAsync(Guid storageId);
}
