/*
 * Query contract that selects the transactions belonging to one business.
 */
namespace ProjectGimli.Abstractions.Bookkeeping.DTOs;

public interface IGetTransactionsQuery
{
    Guid BusinessId { get; }
}
