/*
 * Maps the DigerBilgiler entity onto the DIGER_BILGILER table for EF Core, which runs Configure
 * while building its model once this configuration is applied. Each property gets its column name,
 * three free-text fields are capped at 4000 characters, Id becomes the key with a sequence name
 * attached, and three named indexes cover lookups by YatPol with ProtokolNo, by MuayeneId and by
 * KimlikNo. The order of these fluent calls does not change the resulting model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class DigerBilgilerMap : IEntityTypeConfiguration<DigerBilgiler>
    {
        public void Configure(EntityTypeBuilder<DigerBilgiler> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("DIGER_BILGILER_SIRANO");

            // YatPol is limited to a single character.
            builder.Property(p => p.YatPol)
                .HasColumnName("YAT_POL")
                .HasMaxLength(1);

            builder.Property(p => p.ProtokolNo)
                .HasColumnName("PROTOKOL_NO");

            builder.Property(p => p.KimlikNo)
                .HasColumnName("KIMLIK_NO");

            // Sikayeti, Hikayesi and KlinikBulgular share the 4000-character cap; properties below
            // without HasMaxLength keep whatever size the provider's conventions give them.
            builder.Property(p => p.Sikayeti)
                .HasColumnName("SIKAYETI")
                .HasMaxLength(4000);

            builder.Property(p => p.Hikayesi)
                .HasColumnName("HIKAYESI")
                .HasMaxLength(4000);

            builder.Property(p => p.KlinikBulgular)
                .HasColumnName("KLINIK_BULGULAR")
                .HasMaxLength(4000);

            builder.Property(p => p.Tedavi)
                .HasColumnName("TEDAVI");

            // The column name does not follow the property name, so raw SQL must use
            // MUAYENE_SIRANO rather than MuayeneId.
            builder.Property(p => p.MuayeneId)
                .HasColumnName("MUAYENE_SIRANO");
            
            builder.Property(p => p.Doktor)
                .HasColumnName("DOKTOR");
            
            builder.Property(p => p.Onayli)
                .HasColumnName("ONAYLI");

            builder.Property(p => p.TransactionByUser)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.EpikrizTuru)
               .HasColumnName("EPIKRIZ_TURU");

            builder.Property(p => p.CikisDurumu)
               .HasColumnName("CIKIS_DURUMU");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.Onaylayan)
                .HasColumnName("ONAYLAYAN");

            builder.Property(p => p.AmeliyatNotu)
                .HasColumnName("AMELIYATNOTU");

            builder.Property(p => p.YogunBakimNotu)
                .HasColumnName("YOGUNBAKIM");

            builder.Property(p => p.Oneri)
                .HasColumnName("ONERILER");

            builder.Property(p => p.TedaviYanEtkileri)
                .HasColumnName("TEDAVIYANETKILERI");

            builder.Property(p => p.LaboratuvarNotu)
                .HasColumnName("LABORATUVAR_NOTU");

            builder.Property(p => p.YasamKalitesi)
                .HasColumnName("YASAMKALITESI");

            // FizikiMuayene is stored in HASTALIKHAKKINDABILGI, another column whose name does not
            // follow its property.
            builder.Property(p => p.FizikiMuayene)
                .HasColumnName("HASTALIKHAKKINDABILGI");

            // The name is set explicitly because EF's default would be PK_ plus the table name,
            // PK_DIGER_BILGILER, which differs from PK_DIGERBILGILER.
            builder.HasKey(p => p.Id
                ).HasName("PK_DIGERBILGILER"
                );

            // YatPol leads this composite index, so it serves filters on YatPol alone or on YatPol
            // and ProtokolNo together, but not on ProtokolNo alone.
            builder.HasIndex(p => new
            {
                p.YatPol,
                p.ProtokolNo
            }).HasDatabaseName("DIGER_BILGILER_YP");

            builder.HasIndex(p => p.MuayeneId)
                .HasDatabaseName("EPKONKSIRANO");

            builder.HasIndex(p => p.KimlikNo)
                .HasDatabaseName("INX_DIGERBILGILER_KIMLIK");

            builder.ToTable("DIGER_BILGILER");
        }
    }
}
