/*
 * Host startup: registers the module tree, builds, initializes modules, which creates the
 * database, then maps controllers and serves requests.
 */
using Zalvotia.Ics.Production;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;

var builder = WebApplication.CreateBuilder(args);
await builder.Services.AddApplicationAsync<ProductionHttpApiHostModule>();
var app = builder.Build();
await app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().InitializeAsync(app.Services);
app.MapControllers();
await app.RunAsync();
