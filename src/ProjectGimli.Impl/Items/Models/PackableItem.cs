/*
 * Item model that holds its packages; the list starts empty.
 */
using ProjectGimli.Abstractions.Items.Models;

namespace ProjectGimli.Impl.Items.Models;

public class PackableItem : Item, IPackableItem
{
    public IEnumerable<IPackage> Packages { get; set; } = new List<IPackage>();
}
