/*
 * Package model with a fresh Id and the current UTC creation time; ParentId stays null unless the
 * package is nested in another.
 */
using ProjectGimli.Abstractions.Items.Models;

namespace ProjectGimli.Impl.Items.Models;

public class Package : IPackage
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public Guid? ParentId { get; set; }
    public Dictionary<Guid, decimal> QuantityPerWarehouse { get; set; } = new();
    public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
    public bool IsDeleted { get; set; }
}
