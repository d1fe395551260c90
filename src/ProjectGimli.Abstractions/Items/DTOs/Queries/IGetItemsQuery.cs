/*
 * Base item query contract that selects items by the business that owns them.
 */
namespace ProjectGimli.Abstractions.Items.DTOs.Queries;

public interface IGetItemsQuery
{
    Guid BusinessId { get; }
}
