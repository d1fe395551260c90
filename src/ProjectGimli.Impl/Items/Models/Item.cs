/*
 * Base item model. A new instance gets a fresh Id and the current UTC creation time, empty Serial,
 * Name and Traits, and IsDeleted false.
 */
using ProjectGimli.Abstractions.Items.Models;

namespace ProjectGimli.Impl.Items.Models;

public class Item : IItem
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public Guid BusinessId { get; set; }
    public string Serial { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public Dictionary<string, string> Traits { get; set; } = new();
    public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
    public bool IsDeleted { get; set; }
}
