/*
 * Contract for setting and clearing the monthly, weekly and plan times on many components at once.
 * It also plans a given number of components of one beam order for a month.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Components;

public interface IProductionPlanAppService : IApplicationService
{
    Task DeleteManyMonthlyPlanAsync(Guid[] ids);

    Task DeleteManyPlanAsync(Guid[] ids);

    Task DeleteManyWeeklyPlanAsync(Guid[] ids);

    Task SubmitMonthlyPlanAsync(SubmitMonthlyPlanInputDto input);

    Task SubmitPlanAsync(SubmitPlanInputDto input);

    Task SubmitWeeklyPlanAsync(SubmitWeeklyPlanInputDto input);

    Task SubmitBeamOrderMonthlyPlanAsync(SubmitBeamOrderMonthlyPlanInputDto input);
}
