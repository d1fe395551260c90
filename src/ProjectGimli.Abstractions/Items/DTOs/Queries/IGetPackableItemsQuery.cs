/*
 * Item query narrowed to packable items; it adds no criteria of its own.
 */
namespace ProjectGimli.Abstractions.Items.DTOs.Queries;

public interface IGetPackableItemsQuery : IGetItemsQuery
{
}
