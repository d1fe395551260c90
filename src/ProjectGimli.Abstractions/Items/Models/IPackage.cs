/*
 * One package of a packable item, optionally nested under a parent package, holding quantities per
 * warehouse.
 */
namespace ProjectGimli.Abstractions.Items.Models;

public interface IPackage
{
    Guid Id { get; }
    Guid? ParentId { get; }
    Dictionary<Guid, decimal> QuantityPerWarehouse { get; }
    DateTime CreatedAt { get; }
    bool IsDeleted { get; }
}
