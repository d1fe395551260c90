/*
 * Item model that adds a per-warehouse quantity map, empty on a new instance.
 */
using ProjectGimli.Abstractions.Items.Models;

namespace ProjectGimli.Impl.Items.Models;

public class CountableItem : Item, ICountableItem
{
    public Dictionary<Guid, decimal> QuantityPerWarehouse { get; set; } = new();
}
