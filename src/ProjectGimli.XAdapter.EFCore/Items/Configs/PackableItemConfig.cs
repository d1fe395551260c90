/*
 * Configures the packable item table with the same index set as the other item tables and a jsonb
 * traits column. None of the indexes is marked unique.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using ProjectGimli.XAdapter.Items.Entities;

namespace ProjectGimli.XAdapter.EFCore.Items.Configs;

public class PackableItemConfig : IEntityTypeConfiguration<PackableItemEntity>
{
    public void Configure(EntityTypeBuilder<PackableItemEntity> builder)
    {
        builder.HasIndex(x => x.BusinessId);
        // With Serial leading, this index serves lookups by serial alone or by serial within a
        // business.
        builder.HasIndex(x => new
        {
            x.Serial,
            x.BusinessId
        });
        builder.HasIndex(x => new
        {
            x.Serial,
            x.BusinessId,
            x.IsDeleted
        });
        builder.HasIndex(x => x.Name);
        builder.HasIndex(x => x.IsDeleted);
        builder.HasIndex(x => x.CreatedAt);
        builder.Property(x => x.Traits).HasColumnType("jsonb");
    }
}
