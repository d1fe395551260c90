/*
 * Declares the EF Core indexes for location entities when the model is built; none of them is
 * unique.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using ProjectGimli.XAdapter.Warehouses.Entities;

namespace ProjectGimli.XAdapter.EFCore.Warehouses.Configs;

public class LocationConfig : IEntityTypeConfiguration<LocationEntity>
{
    public void Configure(EntityTypeBuilder<LocationEntity> builder)
    {
        builder.HasIndex(x => x.BusinessId);
        builder.HasIndex(x => new { x.BusinessId, x.IsDeleted });
        builder.HasIndex(x => x.Name);
        builder.HasIndex(x => x.ParentId);
        builder.HasIndex(x => x.CreatedAt);
        builder.HasIndex(x => x.IsDeleted);
        // These composites lead with Name then ParentId, suiting lookups by name within a parent,
        // ordered by creation time and optionally filtered on deletion.
        builder.HasIndex(x => new { x.Name, x.ParentId, x.CreatedAt });
        builder.HasIndex(x => new { x.Name, x.ParentId, x.CreatedAt, x.IsDeleted });
    }
}
