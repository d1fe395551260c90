/*
 * Checks that a parent location, a child location and a warehouse placed in the child can be
 * added, saved, renamed, saved again and read back with their links intact. The two repositories
 * and the data accessor are all resolved through the test base's Get.
 */
using Melrinix.X.Common.Infrastructure.Data;
using ProjectGimli.XAdapter.Warehouses.Entities;
using ProjectGimli.XAdapter.Warehouses.Repositories;

namespace ProjectGimli.XAdapter.EFCore.Tests;

public class WarehouseRepositoryTests : DatabaseTest
{
    [Fact]
    public async Task WarehousesAndLocationsAreAddedUpdatedAndFound()
    {
        var locations = Get<ILocationRepository>();
        var warehouses = Get<IWarehouseRepository>();
        var region = new LocationEntity { Name = "North", CreatedAt = DateTime.UtcNow };
        await locations.AddAsync(region);
        // The child's parent link is taken from region.Id right after AddAsync, before anything is
        // saved.
        var city = new LocationEntity { Name = "Oslo", ParentId = region.Id, CreatedAt = DateTime.UtcNow };
        await locations.AddAsync(city);
        var warehouse = new WarehouseEntity { Name = "Dock", LocationId = city.Id, CreatedAt = DateTime.UtcNow };
        await warehouses.AddAsync(warehouse);
        // The adds are only written by this save, so the rename below needs a second save of its
        // own.
        await Get<IDataAccessor>().SaveChangesAsync();
        warehouse.Name = "Dry dock";
        await warehouses.UpdateAsync(warehouse);
        await Get<IDataAccessor>().SaveChangesAsync();

        var found = await warehouses.FindAsync(warehouse.Id);
        // A tuple compares the new name and the location link in one assertion.
        Assert.Equal(("Dry dock", city.Id), (found!.Name, found.LocationId));
        Assert.Equal(region.Id, (await locations.FindAsync(city.Id))!.ParentId);
    }
}
