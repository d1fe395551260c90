/*
 * Async add, update and lookup by Id for warehouse rows; FindAsync may return null.
 */
using ProjectGimli.XAdapter.Warehouses.Entities;

namespace ProjectGimli.XAdapter.Warehouses.Repositories;

public interface IWarehouseRepository
{
    Task AddAsync(WarehouseEntity warehouse);

    Task UpdateAsync(WarehouseEntity warehouse);

    Task<WarehouseEntity?> FindAsync(Guid id);
}
