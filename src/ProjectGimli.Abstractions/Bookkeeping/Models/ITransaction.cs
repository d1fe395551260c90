/*
 * A group of entries posted together for one business, with its creation time.
 */
namespace ProjectGimli.Abstractions.Bookkeeping.Models;

public interface ITransaction
{
    Guid Id { get; }
    Guid BusinessId { get; }
    DateTime CreatedAt { get; }
    IEnumerable<IEntry> Entries { get; }
}
