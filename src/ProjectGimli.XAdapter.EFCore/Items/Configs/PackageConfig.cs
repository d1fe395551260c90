/*
 * Configures the package table. It indexes the item and parent references, deletion flag and
 * creation time, and it stores per-warehouse quantities as jsonb.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using ProjectGimli.XAdapter.Items.Entities;

namespace ProjectGimli.XAdapter.EFCore.Items.Configs;

public class PackageConfig : IEntityTypeConfiguration<PackageEntity>
{
    public void Configure(EntityTypeBuilder<PackageEntity> builder)
    {
        builder.HasIndex(x => x.ItemId);
        builder.HasIndex(x => x.ParentId);
        builder.HasIndex(x => x.IsDeleted);
        builder.HasIndex(x => x.CreatedAt);
        // With IsDeleted leading, this index serves lookups for live or deleted packages of one
        // item, as well as lookups by deletion state alone.
        builder.HasIndex(x => new { x.IsDeleted, x.ItemId });
        builder.Property(x => x.QuantityPerWarehouse).HasColumnType("jsonb");
    }
}
