/*
 * Reads journal entries through the shared data accessor and turns each stored entry entity into
 * its model. It either filters through the base repository's query support or by transaction id,
 * and it passes save calls straight to the same accessor. Each read has a sync and an async form
 * that take the same steps.
 */
using Microsoft.EntityFrameworkCore;

using Melrinix.X.Common.Core.DTOs.Queries;
using Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;
using Melrinix.X.Common.Infrastructure.Data;

using ProjectGimli.Abstractions.Bookkeeping.DTOs;
using ProjectGimli.Abstractions.Bookkeeping.Models;
using ProjectGimli.Impl.Repositories;
using ProjectGimli.XAdapter.Bookkeeping.DTOs;
using ProjectGimli.XAdapter.Bookkeeping.Entities;

namespace ProjectGimli.XAdapter.EFCore.Bookkeeping.Repositories;
public class JournalRepository : RRepository<EntryEntity, Guid>, IJournalRepository
{
    public JournalRepository(
        IDataAccessor dataAccessor
    ) : base(dataAccessor)
    {
    }

    public IEntry[] Get(IGetEntriesQuery query)
    {
        // Only the concrete GetEntriesQuery can be filtered, so any other implementation of the
        // query interface throws NotImplementedException.
        if (query is not GetEntriesQuery q)
        {
            throw new NotImplementedException();
        }

        return Get<GetEntriesQuery>(q).Select(x => x.ToModel()).ToArray();
    }

    public async Task<IEntry[]> GetAsync(IGetEntriesQuery query)
    {
        if (query is not GetEntriesQuery q)
        {
            throw new NotImplementedException();
        }

        return (await GetAsync<GetEntriesQuery>(q)).Select(x => x.ToModel()).ToArray();
    }

    public IEntry[] GetOfTransaction(Guid transactionId)
    {
        // The Where runs as part of the data query, while ToModel runs in memory after
        // AsEnumerable. A transaction with no entries gives an empty array.
        return DataAccessor.GetDataQuery<EntryEntity, Guid>().Where(x => x.TransactionId == transactionId).AsEnumerable().Select(x => x.ToModel()).ToArray();
    }

    public async Task<IEntry[]> GetOfTransactionAsync(Guid transactionId)
    {
        // ToArrayAsync loads the matching entities first, and only then are they mapped to models
        // in memory.
        return (await DataAccessor.GetDataQuery<EntryEntity, Guid>().Where(x => x.TransactionId == transactionId).ToArrayAsync()).Select(x => x.ToModel()).ToArray();
    }

    public int SaveChanges()
    {
        return DataAccessor.SaveChanges();
    }

    public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
    {
        return DataAccessor.SaveChangesAsync(cancellationToken);
    }
}
