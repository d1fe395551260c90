/*
 * Database row for one entry, carrying the Id of its owning transaction, which the model lacks.
 * FromModel takes that Id as an argument and ToModel drops it; every other field passes through
 * unchanged in both directions.
 */
using ProjectGimli.Abstractions.Bookkeeping.Models;
using ProjectGimli.Impl.Bookkeeping.Models;

namespace ProjectGimli.XAdapter.Bookkeeping.Entities;

public class EntryEntity
{
    public Guid Id { get; set; }
    public Guid TransactionId { get; set; }
    public Guid PrincipleId { get; set; }
    public Guid WarehouseId { get; set; }
    public decimal Amount { get; set; }
    public EntryType Type { get; set; }

    public static EntryEntity FromModel(IEntry model, Guid transactionId) => new()
    {
        Id = model.Id,
        TransactionId = transactionId,
        PrincipleId = model.PrincipleId,
        WarehouseId = model.WarehouseId,
        Amount = model.Amount,
        Type = model.Type
    };

    public Entry ToModel() => new()
    {
        Id = Id,
        PrincipleId = PrincipleId,
        WarehouseId = WarehouseId,
        Amount = Amount,
        Type = Type
    };
}
