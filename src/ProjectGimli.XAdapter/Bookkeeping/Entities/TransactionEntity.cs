/*
 * Database row for a transaction without its entries. The entries live in separate EntryEntity
 * rows, so ToModel must be handed them and converts each into the model's List.
 */
using ProjectGimli.Abstractions.Bookkeeping.Models;
using ProjectGimli.Impl.Bookkeeping.Models;

namespace ProjectGimli.XAdapter.Bookkeeping.Entities;

public class TransactionEntity
{
    public Guid Id { get; set; }
    public Guid BusinessId { get; set; }
    public DateTime CreatedAt { get; set; }

    public static TransactionEntity FromModel(ITransaction model) => new()
    {
        Id = model.Id,
        BusinessId = model.BusinessId,
        CreatedAt = model.CreatedAt
    };

    public Transaction ToModel(EntryEntity[] entries) => new()
    {
        Id = Id,
        BusinessId = BusinessId,
        CreatedAt = CreatedAt,
        Entries = entries.Select(x => x.ToModel()).ToList<IEntry>()
    };
}
