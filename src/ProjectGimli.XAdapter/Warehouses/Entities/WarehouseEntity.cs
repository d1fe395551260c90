/*
 * Warehouse row tied to one location through LocationId, with a soft-delete flag.
 */
namespace ProjectGimli.XAdapter.Warehouses.Entities;

public class WarehouseEntity
{
    public Guid Id { get; set; }
    public Guid BusinessId { get; set; }
    public string Name { get; set; } = string.Empty;
    public Guid LocationId { get; set; }
    public DateTime CreatedAt { get; set; }
    public bool IsDeleted { get; set; }
}
