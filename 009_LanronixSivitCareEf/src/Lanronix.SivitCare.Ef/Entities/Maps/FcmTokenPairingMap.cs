/*
 * Maps FcmTokenPairing onto table FCM_TOKEN_PAIRINGS, where both columns are NOT NULL.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

public class FcmTokenPairingMap : IEntityTypeConfiguration<FcmTokenPairing>
{
    public void Configure(EntityTypeBuilder<FcmTokenPairing> builder)
    {                 

        builder
            .Property(p => p.UserName)
            .HasColumnName("USER_NAME").IsRequired();

        builder
            .Property(p => p.FcmToken)
            .HasColumnName("FCM_TOKEN")
            .IsRequired();           
        

        // UserName is the primary key, so the table holds at most one FcmToken per user name. A
        // second pairing for the same name is rejected as a new insert.
        builder
            .HasKey(p => p.UserName)
            .HasName($"PK_USER_NAME");

      

        builder.ToTable("FCM_TOKEN_PAIRINGS");

    }
}
