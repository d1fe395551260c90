// Stands in for the Melrinix.X.Common framework, which is not available here.

using Melrinix.X.Common.Infrastructure.Data;

namespace Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;

public class CRUDRepository<TEntity, TKey> : CRRepository<TEntity, TKey> where TEntity : class
{
    public CRUDRepository(IDataAccessor dataAccessor) : base(dataAccessor)
    {
    }

    public Task UpdateAsync(TEntity entity)
    {
        DataAccessor.GetDataQuery<TEntity, TKey>().Update(entity);
        return Task.CompletedTask;
    }
}
