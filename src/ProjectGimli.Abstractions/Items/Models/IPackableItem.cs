/*
 * Item whose quantities are held by its packages rather than by the item itself.
 */
namespace ProjectGimli.Abstractions.Items.Models;

public interface IPackableItem : IItem
{
    IEnumerable<IPackage> Packages { get; }
}
