/*
 * Read side of the bookkeeping: entries by principle or by transaction, in sync and async forms,
 * plus saving pending changes. GimliTests shows an unrecognised query raising
 * NotImplementedException.
 */
using ProjectGimli.Abstractions.Bookkeeping.DTOs;
using ProjectGimli.Abstractions.Bookkeeping.Models;

namespace ProjectGimli.Impl.Repositories;

public interface IJournalRepository
{
    IEntry[] Get(IGetEntriesQuery query);

    Task<IEntry[]> GetAsync(IGetEntriesQuery query);

    IEntry[] GetOfTransaction(Guid transactionId);

    Task<IEntry[]> GetOfTransactionAsync(Guid transactionId);

    int SaveChanges();

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}
