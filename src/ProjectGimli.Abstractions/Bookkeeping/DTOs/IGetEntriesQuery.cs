/*
 * Query contract that selects journal entries by the principle they book.
 */
namespace ProjectGimli.Abstractions.Bookkeeping.DTOs;

public interface IGetEntriesQuery
{
    Guid PrincipleId { get; }
}
