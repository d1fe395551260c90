/*
 * Transaction model that gets a fresh Id and the current UTC time on construction and starts with
 * an empty entry list.
 */
using ProjectGimli.Abstractions.Bookkeeping.Models;

namespace ProjectGimli.Impl.Bookkeeping.Models;

public class Transaction : ITransaction
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public Guid BusinessId { get; set; }
    public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
    public IEnumerable<IEntry> Entries { get; set; } = new List<IEntry>();
}
