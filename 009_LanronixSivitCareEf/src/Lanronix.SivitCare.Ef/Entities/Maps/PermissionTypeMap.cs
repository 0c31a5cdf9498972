/*
 * Maps PermissionType onto PERMISSION_TYPES. The required ID key draws on the PERMISSION_TYPES_SEQ
 * sequence and is named PK_PERMISSION_TYPES.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

/// <summary>
/// <see cref="PermissionType"/> entitesinin tablo tanımlamalarının yapıldığı class
/// </summary>
public class PermissionTypeMap : IEntityTypeConfiguration<PermissionType>
{
    /// <inheritdoc cref="IEntityTypeConfiguration{PermissionType}.Configure" />
    public void Configure(EntityTypeBuilder<PermissionType> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("PERMISSION_TYPES_SEQ");
        // DESCRIPTION allows up to 4000 characters and PERMISSION_KEY up to 2000. MODULE_CODE has
        // no length cap set here.
        builder.Property(p => p.Description).HasColumnName("DESCRIPTION").HasMaxLength(4000);
        builder.Property(p => p.PermissionKey).HasColumnName("PERMISSION_KEY").HasMaxLength(2000);
        builder.Property(p => p.ModuleCode).HasColumnName("MODULE_CODE");

        builder.HasKey(p => p.Id).HasName("PK_PERMISSION_TYPES");
        builder.ToTable("PERMISSION_TYPES");
    }
}
