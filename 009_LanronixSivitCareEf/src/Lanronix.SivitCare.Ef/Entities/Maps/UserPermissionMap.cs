/*
 * Maps UserPermission rows to USER_PERMISSION, pairing a user id with a permission id under an ID
 * key tied to USER_PERMISSION_SEQ. Another part of the partial class can extend the mapping last.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public partial class UserPermissionMap : IEntityTypeConfiguration<UserPermission>
    {
        public void Configure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<UserPermission> builder)
        {
            builder.Property(p => p.Id).HasColumnName(@"ID").IsRequired().HasSequence<int>("USER_PERMISSION_SEQ");
            builder.Property(p => p.UserId).HasColumnName(@"USERID");
            builder.Property(p => p.PermissionId).HasColumnName(@"PERMISSIONID");
            builder.HasKey(p => p.Id).HasName(@"PK_USER_PERMISSION");
            // Unique over the pair, so the database rejects a second row with the same UserId and
            // PermissionId combination when changes are saved.
            builder.HasIndex(p => new { p.UserId, p.PermissionId }).IsUnique(true).HasDatabaseName(@"USERID_PERMISSIONID_UNIQUE");
            builder.ToTable(@"USER_PERMISSION");

            OnConfigurePartial(builder);
        }

        partial void OnConfigurePartial(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<UserPermission> builder);
    }
}
