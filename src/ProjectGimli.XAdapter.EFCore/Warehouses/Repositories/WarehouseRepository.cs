/*
 * Exposes the generic CRUD operations over WarehouseEntity with Guid keys as IWarehouseRepository,
 * adding no behaviour of its own.
 */
using Melrinix.X.Common.Infrastructure.Data;
using Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;
using ProjectGimli.XAdapter.Warehouses.Entities;
using ProjectGimli.XAdapter.Warehouses.Repositories;

namespace ProjectGimli.XAdapter.EFCore.Warehouses.Repositories;

public class WarehouseRepository : CRUDRepository<WarehouseEntity, Guid>, IWarehouseRepository
{
    public WarehouseRepository(IDataAccessor dataAccessor) : base(dataAccessor)
    {
    }
}
