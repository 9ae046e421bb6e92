/*
 * Application service contract that declares no members of its own.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Components;

public interface IProductionOutStorageAppService : IApplicationService
{
}
