// Stands in for the Melrinix.X.Common framework, which is not available here.

using Microsoft.EntityFrameworkCore;
using Melrinix.X.Common.Infrastructure.Data;

namespace Melrinix.X.Common.Infrastructure.EFCoreAdapter;

public abstract class DataAccessorSnakeCaseDbContext : DbContext, IDataAccessor
{
    protected DataAccessorSnakeCaseDbContext(DbContextOptions options) : base(options)
    {
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Repositories build new entity objects on every call, so nothing stays tracked.
        optionsBuilder
            .UseSnakeCaseNamingConvention()
            .UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking);
    }

    public DbSet<TEntity> GetDataQuery<TEntity, TKey>() where TEntity : class
    {
        return Set<TEntity>();
    }

    /// <summary>
    /// Plain EF Core DbContext keeps saved entities tracked as Unchanged; this stub clears the
    /// tracker after every save instead.
    /// </summary>
    public override int SaveChanges(bool acceptAllChangesOnSuccess)
    {
        var count = base.SaveChanges(acceptAllChangesOnSuccess);
        ChangeTracker.Clear();
        return count;
    }

    public override async Task<int> SaveChangesAsync(
        bool acceptAllChangesOnSuccess,
        CancellationToken cancellationToken = default)
    {
        var count = await base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
        ChangeTracker.Clear();
        return count;
    }
}
