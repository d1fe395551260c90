/*
 * EF query object that keeps only entries whose PrincipleId matches. Apply adds no OrderBy, so the
 * order of the results is not fixed.
 */
using Melrinix.X.Common.Core.DTOs.Queries;
using ProjectGimli.Abstractions.Bookkeeping.DTOs;
using ProjectGimli.XAdapter.Bookkeeping.Entities;

namespace ProjectGimli.XAdapter.Bookkeeping.DTOs;

public class GetEntriesQuery : IGetEntriesQuery, IQuery<EntryEntity>
{
    public Guid PrincipleId { get; set; }

    public IQueryable<EntryEntity> Apply(IQueryable<EntryEntity> query)
    {
        return query.Where(x => x.PrincipleId == PrincipleId);
    }
}
