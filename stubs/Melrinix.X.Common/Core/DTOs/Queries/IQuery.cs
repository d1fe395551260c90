// Stands in for the Melrinix.X.Common framework, which is not available here.

namespace Melrinix.X.Common.Core.DTOs.Queries;

public interface IQuery<TEntity>
{
    IQueryable<TEntity> Apply(IQueryable<TEntity> query);
}
