/*
 * Async storage contract for packable items together with their packages; reads leave out deleted
 * packages, and a foreign query type raises ArgumentException, as the tests show.
 */
using ProjectGimli.Abstractions.Items.DTOs.Queries;
using ProjectGimli.Abstractions.Items.Models;

namespace ProjectGimli.Impl.Items.Repositories;

public interface IPackableItemRepository
{
    Task AddAsync(IPackableItem item);

    Task UpdateAsync(IPackableItem item);

    Task<IPackableItem[]> GetAsync(IGetPackableItemsQuery getItemsQuery);

    Task<IPackableItem?> FindAsync(Guid id);
}
