/*
 * Entry model; each new instance gets a fresh Guid, so its Id is known before it is stored.
 */
using ProjectGimli.Abstractions.Bookkeeping.Models;

namespace ProjectGimli.Impl.Bookkeeping.Models;

public class Entry : IEntry
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public Guid PrincipleId { get; set; }
    public Guid WarehouseId { get; set; }
    public decimal Amount { get; set; }
    public EntryType Type { get; set; }
}
