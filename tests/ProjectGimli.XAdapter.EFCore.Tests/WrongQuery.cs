/*
 * One query object implementing four query interfaces, carrying only a business id and a principle
 * id.
 */
using ProjectGimli.Abstractions.Bookkeeping.DTOs;
using ProjectGimli.Abstractions.Items.DTOs.Queries;

namespace ProjectGimli.XAdapter.EFCore.Tests;

public class WrongQuery : IGetCountableItemsQuery, IGetPackableItemsQuery, IGetTransactionsQuery, IGetEntriesQuery
{
    public Guid BusinessId { get; set; }
    public Guid PrincipleId { get; set; }
}
