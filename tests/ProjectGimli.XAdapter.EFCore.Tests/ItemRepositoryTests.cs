/*
 * Round-trip tests for the three item repositories. Each stages changes through a repository,
 * saves through the scope's IDataAccessor and reads back by Id and by business query. They
 * establish that renames and traits persist, that soft-deleted items and packages drop out of
 * reads, and that quantity maps keep decimal values.
 */
using Melrinix.X.Common.Infrastructure.Data;
using ProjectGimli.Impl.Items.Models;
using ProjectGimli.Impl.Items.Repositories;
using ProjectGimli.XAdapter.Items.DTOs.Queries;

namespace ProjectGimli.XAdapter.EFCore.Tests;

public class ItemRepositoryTests : DatabaseTest
{
    [Fact]
    public async Task ItemsAreAddedRenamedAndSoftDeleted()
    {
        var items = Get<IItemRepository>();
        var kept = new Item { BusinessId = BusinessId, Name = "Nail", Traits = { ["size"] = "3 mm" } };
        var dropped = new Item { BusinessId = BusinessId, Name = "Screw" };
        await items.AddAsync(kept);
        await items.AddAsync(dropped);
        // Saves through IDataAccessor rather than through the repository, relying on both being
        // bound to this scope's context.
        await Get<IDataAccessor>().SaveChangesAsync();

        // The cast assumes the repository returns the Item class; any other IItem would throw
        // InvalidCastException.
        var found = (Item)(await items.FindAsync(kept.Id))!;
        found.Name = "Iron nail";
        // dropped is the original in-memory object, not a read-back copy; updating it with
        // IsDeleted set performs the soft delete.
        dropped.IsDeleted = true;
        await items.UpdateAsync(found);
        await items.UpdateAsync(dropped);
        await Get<IDataAccessor>().SaveChangesAsync();

        // Only kept is left, since the business query skips IsDeleted rows; its size trait
        // survives the rename.
        var stored = Assert.Single(await items.GetAsync(new GetItemsQuery { BusinessId = BusinessId }));
        Assert.Equal(("Iron nail", "3 mm"), (stored.Name, stored.Traits["size"]));
    }

    [Fact]
    public async Task CountableItemsKeepTheirQuantities()
    {
        var items = Get<ICountableItemRepository>();
        var warehouseId = Guid.NewGuid();
        var item = new CountableItem { BusinessId = BusinessId, QuantityPerWarehouse = { [warehouseId] = 3 } };
        await items.AddAsync(item);
        await Get<IDataAccessor>().SaveChangesAsync();
        // Overwrites 3 with 7.5 to check that an update replaces the stored value and keeps the
        // fraction.
        item.QuantityPerWarehouse[warehouseId] = 7.5m;
        await items.UpdateAsync(item);
        await Get<IDataAccessor>().SaveChangesAsync();

        var found = await items.FindAsync(item.Id);
        // Both read paths, by Id and by business query, must show 7.5.
        var queried = Assert.Single(await items.GetAsync(new GetCountableItemsQuery { BusinessId = BusinessId }));
        Assert.Equal((7.5m, 7.5m), (found!.QuantityPerWarehouse[warehouseId], queried.QuantityPerWarehouse[warehouseId]));
    }

    [Fact]
    public async Task PackableItemsComeWithTheirPackagesThatAreNotDeleted()
    {
        var items = Get<IPackableItemRepository>();
        var crate = new Package();
        // box is nested under crate through ParentId; crate itself has no parent.
        var box = new Package { ParentId = crate.Id };
        var item = new PackableItem { BusinessId = BusinessId, Packages = [crate, box] };
        await items.AddAsync(item);
        await Get<IDataAccessor>().SaveChangesAsync();
        // One UpdateAsync with the full package list both soft-deletes box and adds bag under
        // crate.
        box.IsDeleted = true;
        var bag = new Package { ParentId = crate.Id };
        item.Packages = [crate, box, bag];
        await items.UpdateAsync(item);
        await Get<IDataAccessor>().SaveChangesAsync();

        var found = await items.FindAsync(item.Id);
        var queried = Assert.Single(await items.GetAsync(new GetPackableItemsQuery { BusinessId = BusinessId }));
        // Expected: crate with a null parent and bag under crate, while box is gone because it is
        // marked deleted. Both sides are sorted by Id because package order is not fixed.
        Assert.All([found!, queried], stored => Assert.Equal(
            new[] { (crate.Id, (Guid?)null), (bag.Id, crate.Id) }.OrderBy(x => x.Item1),
            stored.Packages.Select(x => (x.Id, x.ParentId)).OrderBy(x => x.Item1)));
    }
}
