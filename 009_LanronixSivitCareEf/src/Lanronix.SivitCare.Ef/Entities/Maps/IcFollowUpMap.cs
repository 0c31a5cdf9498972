/*
 * Maps the IcFollowUp entity onto the YOGUN_BAKIM_TAKIP table for EF Core. Every property gets an
 * explicit column name, so the model follows the existing schema rather than EF naming
 * conventions. Configure runs when this configuration is applied to a model builder. Each call
 * adds metadata to the same entity type, so their order does not change the resulting model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcFollowUpMap : IEntityTypeConfiguration<IcFollowUp>
    {
        public void Configure(EntityTypeBuilder<IcFollowUp> builder)
        {
            // SIRA_NO is required and is tied to the SQ_YOGUNBAKIMTAKIP_SIRANO sequence through
            // the LanroNix extension; the key itself is declared further down with HasKey.
            builder.Property(p => p.Id)
                   .HasColumnName("SIRA_NO")
                   .IsRequired(true)
                   .HasSequence<int>("SQ_YOGUNBAKIMTAKIP_SIRANO");

            builder.Property(p => p.KimlikNo)
                   .HasColumnName("KIMLIK_NO");

            builder.Property(p => p.OnkayitId)
                   .HasColumnName("ONKAYIT_SIRANO");

            builder.Property(p => p.GirisOturumKodu)
                   .HasColumnName("GIRIS_OTURUM_KODU");

            builder.Property(p => p.GirisIslemYapan)
                   .HasColumnName("GIRIS_ISLEM_YAPAN");

            builder.Property(p => p.GirisTarihi)
                   .HasColumnName("GIRIS_TARIHI");

            builder.Property(p => p.CikisOturumKodu)
                   .HasColumnName("CIKIS_OTURUM_KODU");

            builder.Property(p => p.CikisIslemYapan)
                   .HasColumnName("CIKIS_ISLEM_YAPAN");

            builder.Property(p => p.CikisTarihi)
                   .HasColumnName("CIKIS_TARIHI");

            builder.Property(p => p.Derece)
                   .HasColumnName("DERECE");

            builder.Property(p => p.MortaliteDegeri)
                   .HasColumnName("MORTALITE_DEGERI");

            builder.Property(p => p.OdaNo)
                   .HasColumnName("ODA_NO");

            // Palyatif is the only property in this map with a length limit, one character.
            builder.Property(p => p.Palyatif)
                   .HasColumnName("PALYATIF")
                   .HasMaxLength(1);

            // HasName fixes the primary key constraint name so the model refers to the existing
            // constraint instead of a name EF would generate.
            builder.HasKey(p => p.Id)
                   .HasName("PK_YOGUN_BAKIM_TAKIP_SIRANO");

            // Both indexes are declared without IsUnique, so they are non-unique and many rows may
            // share a KimlikNo or an OnkayitId.
            builder.HasIndex(p => p.KimlikNo)
                   .HasDatabaseName("INX_YOGUNBAKIMTAKIPKIMLIKNO");

            builder.HasIndex(p => p.OnkayitId)
                   .HasDatabaseName("INX_YOGUNBAKIMTAKIPONKSIRA");

            builder.ToTable("YOGUN_BAKIM_TAKIP");
        }
    }
}
