/*
 * Async add, update and lookup by Id for location rows; FindAsync may return null.
 */
using ProjectGimli.XAdapter.Warehouses.Entities;

namespace ProjectGimli.XAdapter.Warehouses.Repositories;

public interface ILocationRepository
{
    Task AddAsync(LocationEntity location);

    Task UpdateAsync(LocationEntity location);

    Task<LocationEntity?> FindAsync(Guid id);
}
