/*
 * Entity Framework Core context exposing one DbSet per production entity;
 * ProductionApplicationModule registers it against SQLite and calls EnsureCreatedAsync on it at
 * startup, so the tables created are those for the entity types reachable from these sets.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Infos;
using Zalvotia.Ics.Production.PouringOrders;
using Zalvotia.Ics.Production.Rebounds;
using Zalvotia.Ics.Production.SteelBars;
using Microsoft.EntityFrameworkCore;

namespace Zalvotia.Ics.Production.EntityFrameworkCore;

public class ProductionDbContext : DbContext
{
    public DbSet<ProductionComponent> ProductionComponents { get; set; }

    public DbSet<ProductionComponentTypeInfo> ProductionComponentTypeInfos { get; set; }

    public DbSet<ProductionInspection> ProductionInspections { get; set; }

    public DbSet<ProductionAreaType> ProductionAreaTypes { get; set; }

    public DbSet<ProductionProcessesSetting> ProductionProcessesSettings { get; set; }

    public DbSet<ProductionPouringOrderRecord> ProductionPouringOrderRecords { get; set; }

    public DbSet<ProductionPouringOrderCheckRecord> ProductionPouringOrderCheckRecords { get; set; }

    public DbSet<ProductionReboundRecord> ProductionReboundRecords { get; set; }

    public DbSet<ProductionSteelBarRecord> ProductionSteelBarRecords { get; set; }

    /// <summary>
    /// Options arrive through dependency injection; the provider and connection string are chosen
    /// where the context is registered, not here.
    /// </summary>
    public ProductionDbContext(DbContextOptions<ProductionDbContext> options) : base(options)
    {
    }
}
