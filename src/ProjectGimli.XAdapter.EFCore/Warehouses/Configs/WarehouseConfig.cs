/*
 * Declares the EF Core indexes for warehouse entities when the model is built; none of them is
 * unique.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ProjectGimli.XAdapter.Warehouses.Entities;

namespace ProjectGimli.XAdapter.EFCore.Warehouses.Configs;

public class WarehouseConfig : IEntityTypeConfiguration<WarehouseEntity>
{
    public void Configure(EntityTypeBuilder<WarehouseEntity> builder)
    {
        builder.HasIndex(x => x.BusinessId);
        builder.HasIndex(x => new { x.BusinessId, x.IsDeleted });
        builder.HasIndex(x => x.CreatedAt);
        builder.HasIndex(x => x.IsDeleted);
        builder.HasIndex(x => x.Name);
        builder.HasIndex(x => x.LocationId);
        // IsDeleted leads these composites, then LocationId and CreatedAt, suiting queries for
        // non-deleted warehouses in a location ordered by creation; the wider one adds Name.
        builder.HasIndex(x => new { x.IsDeleted, x.LocationId, x.CreatedAt });
        builder.HasIndex(x => new { x.IsDeleted, x.LocationId, x.CreatedAt, x.Name });
    }
}
