/*
 * Row shape for a plain item, mapped field for field to and from the Item model; it has no
 * quantities.
 */
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Impl.Items.Models;

namespace ProjectGimli.XAdapter.Items.Entities;

public class ItemEntity
{
    public Guid Id { get; set; }
    public Guid BusinessId { get; set; }
    public string Serial { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public Dictionary<string, string> Traits { get; set; } = new();
    public DateTime CreatedAt { get; set; }
    public bool IsDeleted { get; set; }

    /// <summary>
    /// Traits is shared by reference between the model and the entity rather than copied, so
    /// editing either dictionary after conversion affects both.
    /// </summary>
    public static ItemEntity FromModel(IItem model) => new()
    {
        Id = model.Id,
        BusinessId = model.BusinessId,
        Serial = model.Serial,
        Name = model.Name,
        Traits = model.Traits,
        CreatedAt = model.CreatedAt,
        IsDeleted = model.IsDeleted
    };

    public Item ToModel() => new()
    {
        Id = Id,
        BusinessId = BusinessId,
        Serial = Serial,
        Name = Name,
        Traits = Traits,
        CreatedAt = CreatedAt,
        IsDeleted = IsDeleted
    };
}
