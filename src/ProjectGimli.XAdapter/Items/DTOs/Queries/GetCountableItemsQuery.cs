/*
 * Restricts countable-item rows to one business, drops soft-deleted ones and orders the rest by
 * CreatedAt ascending; Apply only composes onto the IQueryable, so EF runs the filter in the
 * database.
 */
using Melrinix.X.Common.Core.DTOs.Queries;
using ProjectGimli.Abstractions.Items.DTOs.Queries;
using ProjectGimli.XAdapter.Items.Entities;

namespace ProjectGimli.XAdapter.Items.DTOs.Queries;

public class GetCountableItemsQuery : IGetCountableItemsQuery, IQuery<CountableItemEntity>
{
    public Guid BusinessId { get; set; }

    public IQueryable<CountableItemEntity> Apply(IQueryable<CountableItemEntity> query)
    {
        return query
            .Where(x => x.BusinessId == BusinessId && !x.IsDeleted)
            .OrderBy(x => x.CreatedAt);
    }
}
