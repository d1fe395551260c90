/*
 * Narrows transaction rows to one business and sorts them by CreatedAt ascending, so earlier
 * transactions come first; there is no deletion flag to filter on.
 */
using Melrinix.X.Common.Core.DTOs.Queries;
using ProjectGimli.Abstractions.Bookkeeping.DTOs;
using ProjectGimli.XAdapter.Bookkeeping.Entities;

namespace ProjectGimli.XAdapter.Bookkeeping.DTOs;

public class GetTransactionsQuery : IGetTransactionsQuery, IQuery<TransactionEntity>
{
    public Guid BusinessId { get; set; }

    public IQueryable<TransactionEntity> Apply(IQueryable<TransactionEntity> query)
    {
        return query.Where(x => x.BusinessId == BusinessId).OrderBy(x => x.CreatedAt);
    }
}
