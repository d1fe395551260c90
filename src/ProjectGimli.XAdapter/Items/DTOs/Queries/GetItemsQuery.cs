/*
 * Filters item rows to one business, excluding any with IsDeleted set, and returns the oldest
 * first by CreatedAt.
 */
using Melrinix.X.Common.Core.DTOs.Queries;
using ProjectGimli.Abstractions.Items.DTOs.Queries;
using ProjectGimli.XAdapter.Items.Entities;

namespace ProjectGimli.XAdapter.Items.DTOs.Queries;

public class GetItemsQuery : IGetItemsQuery, IQuery<ItemEntity>
{
    public Guid BusinessId { get; set; }

    public IQueryable<ItemEntity> Apply(IQueryable<ItemEntity> query)
    {
        return query
            .Where(x => x.BusinessId == BusinessId && !x.IsDeleted)
            .OrderBy(x => x.CreatedAt);
    }
}
