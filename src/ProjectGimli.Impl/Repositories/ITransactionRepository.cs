/*
 * Contract for adding and reading transactions with their entries; the tests show reads returning
 * them in CreatedAt order and a foreign query type raising NotImplementedException.
 */
using ProjectGimli.Abstractions.Bookkeeping.DTOs;
using ProjectGimli.Abstractions.Bookkeeping.Models;

namespace ProjectGimli.Impl.Repositories;

public interface ITransactionRepository
{
    void Add(ITransaction transaction);

    Task AddAsync(ITransaction transaction);

    ITransaction[] Get(IGetTransactionsQuery query);

    Task<ITransaction[]> GetAsync(IGetTransactionsQuery query);

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}
