// Stands in for the Melrinix.X.Common framework, which is not available here.

using Melrinix.X.Common.Infrastructure.Data;

namespace Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;

public class CRRepository<TEntity, TKey> : RRepository<TEntity, TKey> where TEntity : class
{
    public CRRepository(IDataAccessor dataAccessor) : base(dataAccessor)
    {
    }

    public void Add(TEntity entity)
    {
        DataAccessor.GetDataQuery<TEntity, TKey>().Add(entity);
    }

    public async Task AddAsync(TEntity entity)
    {
        await DataAccessor.GetDataQuery<TEntity, TKey>().AddAsync(entity);
    }

    public Task<int> SaveChangesAsync()
    {
        return DataAccessor.SaveChangesAsync();
    }
}
