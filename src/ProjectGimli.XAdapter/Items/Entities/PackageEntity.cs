/*
 * Row for one package, linked to its packable item by ItemId, a field the model does not carry.
 * Nesting is kept through ParentId, and the quantity map is shared by reference on both
 * conversions.
 */
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Impl.Items.Models;

namespace ProjectGimli.XAdapter.Items.Entities;

public class PackageEntity
{
    public Guid Id { get; set; }
    public Guid ItemId { get; set; }
    public Guid? ParentId { get; set; }
    public Dictionary<Guid, decimal> QuantityPerWarehouse { get; set; } = new();
    public DateTime CreatedAt { get; set; }
    public bool IsDeleted { get; set; }

    /// <summary>
    /// itemId must be the Id of the owning item; FromModel cannot take it from the model.
    /// </summary>
    public static PackageEntity FromModel(IPackage model, Guid itemId) => new()
    {
        Id = model.Id,
        ItemId = itemId,
        ParentId = model.ParentId,
        QuantityPerWarehouse = model.QuantityPerWarehouse,
        CreatedAt = model.CreatedAt,
        IsDeleted = model.IsDeleted
    };

    public Package ToModel() => new()
    {
        Id = Id,
        ParentId = ParentId,
        QuantityPerWarehouse = QuantityPerWarehouse,
        CreatedAt = CreatedAt,
        IsDeleted = IsDeleted
    };
}
