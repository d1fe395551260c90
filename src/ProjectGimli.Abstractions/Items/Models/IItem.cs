/*
 * Common shape of stored items: identity, owning business, descriptive data and a soft-delete flag
 * that the item queries filter on.
 */
namespace ProjectGimli.Abstractions.Items.Models;

public interface IItem
{
    Guid Id { get; }
    Guid BusinessId { get; }
    string Serial { get; }
    string Name { get; }
    Dictionary<string, string> Traits { get; }
    DateTime CreatedAt { get; }
    bool IsDeleted { get; }
}
