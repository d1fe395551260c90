// Stands in for the Melrinix.X.Common framework, which is not available here.

using Microsoft.EntityFrameworkCore;

namespace Melrinix.X.Common.Infrastructure.Data;

public interface IDataAccessor
{
    DbSet<TEntity> GetDataQuery<TEntity, TKey>() where TEntity : class;

    int SaveChanges();

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}
