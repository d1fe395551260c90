// Stands in for the Melrinix.X.Common framework, which is not available here.

using Microsoft.EntityFrameworkCore;

namespace Melrinix.X.Common.Infrastructure.Data;

public static class DbSetExtensions
{
    public static Task UpdateRangeAsync<TEntity>(this DbSet<TEntity> set, IEnumerable<TEntity> entities)
        where TEntity : class
    {
        set.UpdateRange(entities);
        return Task.CompletedTask;
    }
}
