/*
 * Adapts countable item domain models to a generic CRUD repository over CountableItemEntity keyed
 * by Guid. Writes convert the model to an entity before calling the base class, and reads convert
 * the returned entities back to models.
 */
using Melrinix.X.Common.Infrastructure.Data;
using Melrinix.X.Common.Infrastructure.EFCoreAdapter.Repositories;
using ProjectGimli.Abstractions.Items.DTOs.Queries;
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.XAdapter.Items.DTOs.Queries;
using ProjectGimli.XAdapter.Items.Entities;
using ProjectGimli.Impl.Items.Repositories;

namespace ProjectGimli.XAdapter.EFCore.Items.Repositories;

public class CountableItemRepository : CRUDRepository<CountableItemEntity, Guid>, ICountableItemRepository
{
    public CountableItemRepository(IDataAccessor dataAccesor) : base(dataAccesor)
    {
    }

    public Task AddAsync(ICountableItem item)
    {
        var e = CountableItemEntity.FromModel(item);

        return base.AddAsync(e);
    }

    public Task UpdateAsync(ICountableItem item)
    {
        var e = CountableItemEntity.FromModel(item);
        return base.UpdateAsync(e);
    }

    public async Task<ICountableItem[]> GetAsync(IGetCountableItemsQuery getItemsQuery)
    {
        // Only the concrete GetCountableItemsQuery can be passed to the base GetAsync; null or any
        // other implementation of the interface throws ArgumentException.
        if (getItemsQuery is not GetCountableItemsQuery query)
        {
            throw new ArgumentException("Invalid query type", nameof(getItemsQuery));
        }

        var es = await base.GetAsync(query);

        // A null or empty result becomes an empty array, so callers never receive null.
        if (es is null || !es.Any())
        {
            return Array.Empty<ICountableItem>();
        }

        return es.Select(e => e.ToModel()).ToArray();
    }

    /// <summary>
    /// Explicit interface implementation, reachable only through ICountableItemRepository; a null
    /// entity from the base lookup yields null.
    /// </summary>
    async Task<ICountableItem?> ICountableItemRepository.FindAsync(Guid id)
    {
        var e = await base.FindAsync(id);

        return e?.ToModel();
    }
}
