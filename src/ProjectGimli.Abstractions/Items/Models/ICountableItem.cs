/*
 * An item counted directly, holding one quantity for each warehouse Id.
 */
namespace ProjectGimli.Abstractions.Items.Models;

public interface ICountableItem : IItem
{
    Dictionary<Guid, decimal> QuantityPerWarehouse { get; }
}
