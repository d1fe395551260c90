/*
 * Async storage contract for items in general; GimliTests shows GetAsync raising ArgumentException
 * for a foreign query type.
 */
using ProjectGimli.Abstractions.Items.DTOs.Queries;
using ProjectGimli.Abstractions.Items.Models;

namespace ProjectGimli.Impl.Items.Repositories;

public interface IItemRepository
{
    Task AddAsync(IItem item);

    Task UpdateAsync(IItem item);

    Task<IItem[]> GetAsync(IGetItemsQuery getItemsQuery);

    Task<IItem?> FindAsync(Guid id);
}
