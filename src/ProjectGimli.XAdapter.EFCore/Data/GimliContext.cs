/*
 * Defines the EF Core context base shared by concrete contexts. It exposes the warehouse, item and
 * bookkeeping tables as sets, and it applies the entity configuration classes found in this
 * assembly.
 */
using Microsoft.EntityFrameworkCore;

using Melrinix.X.Common.Infrastructure.EFCoreAdapter;

using ProjectGimli.XAdapter.Bookkeeping.Entities;
using ProjectGimli.XAdapter.Items.Entities;
using ProjectGimli.XAdapter.Warehouses.Entities;

namespace ProjectGimli.XAdapter.EFCore.Data;

/// <summary>
/// The self-referencing constraint lets each derived context receive options typed to itself.
/// </summary>
public abstract class GimliContext<TContext> : DataAccessorSnakeCaseDbContext
    where TContext : GimliContext<TContext>
{
    #region Warehouses Tables
    public DbSet<WarehouseEntity> Warehouses => Set<WarehouseEntity>();
    public DbSet<LocationEntity> Locations => Set<LocationEntity>();
    #endregion

    #region Items Tables
    public DbSet<ItemEntity> Items => Set<ItemEntity>();
    public DbSet<CountableItemEntity> CountableItems => Set<CountableItemEntity>();
    #endregion

    #region Bookkeeping Tables
    public DbSet<EntryEntity> Entries => Set<EntryEntity>();
    public DbSet<TransactionEntity> Transactions => Set<TransactionEntity>();
    #endregion

    public GimliContext(DbContextOptions<TContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        // Base setup runs first. Then each IEntityTypeConfiguration in this assembly, such as the
        // item configs, is applied, so a new config class takes effect without being listed here.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(GimliContext<TContext>).Assembly);
    }
}
