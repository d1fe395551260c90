/*
 * Item query narrowed to countable items; it adds no criteria of its own.
 */
namespace ProjectGimli.Abstractions.Items.DTOs.Queries;

public interface IGetCountableItemsQuery : IGetItemsQuery
{
}
