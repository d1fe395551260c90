/*
 * Row shape for a packable item. Its packages are stored separately as PackageEntity rows, not as
 * a column of this row.
 */
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Impl.Items.Models;

namespace ProjectGimli.XAdapter.Items.Entities;

public class PackableItemEntity
{
    public Guid Id { get; set; }
    public Guid BusinessId { get; set; }
    public string Serial { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public Dictionary<string, string> Traits { get; set; } = new();
    public DateTime CreatedAt { get; set; }
    public bool IsDeleted { get; set; }

    /// <summary>
    /// FromModel ignores model.Packages, so the packages must be saved as their own rows alongside
    /// this one.
    /// </summary>
    public static PackableItemEntity FromModel(IPackableItem model) => new()
    {
        Id = model.Id,
        BusinessId = model.BusinessId,
        Serial = model.Serial,
        Name = model.Name,
        Traits = model.Traits,
        CreatedAt = model.CreatedAt,
        IsDeleted = model.IsDeleted
    };

    /// <summary>
    /// ToModel needs the package rows passed in; the model gets a new List built from them, and an
    /// empty array gives an item without packages.
    /// </summary>
    public PackableItem ToModel(PackageEntity[] packages) => new()
    {
        Id = Id,
        BusinessId = BusinessId,
        Serial = Serial,
        Name = Name,
        Traits = Traits,
        CreatedAt = CreatedAt,
        IsDeleted = IsDeleted,
        Packages = packages.Select(x => x.ToModel()).ToList<IPackage>()
    };
}
