// Stands in for the Melrinix.X.Common framework, which is not available here.

using Microsoft.EntityFrameworkCore;
using Melrinix.X.Common.Core.DTOs.Queries;
using Melrinix.X.Common.Infrastructure.Data;

namespace Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;

public class RRepository<TEntity, TKey> where TEntity : class
{
    public RRepository(IDataAccessor dataAccessor)
    {
        DataAccessor = dataAccessor;
    }

    protected IDataAccessor DataAccessor { get; }

    public TEntity[] Get<TQuery>(TQuery query) where TQuery : IQuery<TEntity>
    {
        return query.Apply(DataAccessor.GetDataQuery<TEntity, TKey>()).ToArray();
    }

    public Task<TEntity[]> GetAsync<TQuery>(TQuery query) where TQuery : IQuery<TEntity>
    {
        return query.Apply(DataAccessor.GetDataQuery<TEntity, TKey>()).ToArrayAsync();
    }

    public async Task<TEntity?> FindAsync(TKey id)
    {
        return await DataAccessor.GetDataQuery<TEntity, TKey>().FindAsync(id);
    }
}
