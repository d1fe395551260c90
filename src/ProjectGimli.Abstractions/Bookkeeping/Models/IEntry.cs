/*
 * One ledger line: an amount of a principle, either an item or a package, booked into a warehouse.
 */
namespace ProjectGimli.Abstractions.Bookkeeping.Models;

public interface IEntry
{
    Guid Id { get; }
    Guid PrincipleId { get; }
    Guid WarehouseId { get; }
    decimal Amount { get; }
    EntryType Type { get; }
}
