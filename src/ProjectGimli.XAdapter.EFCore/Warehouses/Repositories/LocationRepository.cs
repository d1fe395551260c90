/*
 * Exposes the generic CRUD operations over LocationEntity with Guid keys as ILocationRepository,
 * adding no behaviour of its own.
 */
using Melrinix.X.Common.Infrastructure.Data;
using Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;
using ProjectGimli.XAdapter.Warehouses.Entities;
using ProjectGimli.XAdapter.Warehouses.Repositories;

namespace ProjectGimli.XAdapter.EFCore.Warehouses.Repositories;

public class LocationRepository : CRUDRepository<LocationEntity, Guid>, ILocationRepository
{
    public LocationRepository(IDataAccessor dataAccessor) : base(dataAccessor)
    {
    }
}
