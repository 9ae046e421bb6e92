/*
 * Wires data access and creates the database at startup: ProductionDbContext on SQLite using
 * connection string Default, reachable also as plain DbContext, and IRepository<,> served by
 * EfCoreRepository<,>.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Application;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Production;

[DependsOn(
    typeof(ProductionApplicationContractsModule),
    typeof(AbpDddApplicationModule))]
public class ProductionApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddDbContext<ProductionDbContext>((provider, options) =>
            options.UseSqlite(provider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        // Any request for DbContext in a scope returns that scope's ProductionDbContext instance.
        context.Services.AddScoped<DbContext>(provider => provider.GetRequiredService<ProductionDbContext>());
        context.Services.AddTransient(typeof(IRepository<,>), typeof(EfCoreRepository<,>));
    }

    public override async Task OnApplicationInitializationAsync(ApplicationInitializationContext context)
    {
        // A scope is needed because the context is registered scoped; EnsureCreatedAsync builds
        // the schema only when the database does not exist yet.
        using var scope = context.ServiceProvider.CreateScope();
        await scope.ServiceProvider.GetRequiredService<ProductionDbContext>().Database.EnsureCreatedAsync();
    }
}
