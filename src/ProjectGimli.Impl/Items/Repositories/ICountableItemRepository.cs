/*
 * Async storage contract for countable items. FindAsync yields null for an unknown Id, and
 * GetAsync rejects a query of a foreign type with ArgumentException, as GimliTests shows.
 */
using ProjectGimli.Abstractions.Items.DTOs.Queries;
using ProjectGimli.Abstractions.Items.Models;

namespace ProjectGimli.Impl.Items.Repositories;

public interface ICountableItemRepository
{
    Task AddAsync(ICountableItem item);

    Task UpdateAsync(ICountableItem item);

    Task<ICountableItem[]> GetAsync(IGetCountableItemsQuery getItemsQuery);

    Task<ICountableItem?> FindAsync(Guid id);
}
