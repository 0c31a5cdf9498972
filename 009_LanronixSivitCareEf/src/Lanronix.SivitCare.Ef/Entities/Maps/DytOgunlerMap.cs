/*
 * Maps the DytOgunler entity onto the DYT_OGUNLER table. Each property gets a column name, and
 * some also get a length limit or a required flag. EF Core calls Configure while it builds the
 * model. The names written here are sent to the database unchanged, so they must match the
 * existing columns exactly or queries and saves against this table fail.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// Dyt Öğünler
    /// </summary>
    internal class DytOgunlerMap : IEntityTypeConfiguration<DytOgunler>
    {
        public void Configure(EntityTypeBuilder<DytOgunler> builder)
        {
            // Links the key to the database sequence GEN_DYT_OGUNLER_ID through the HasSequence
            // extension, and that name must match the sequence in the database exactly.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("GEN_DYT_OGUNLER_ID");
            // OgunAdi is the only non-key column marked required here, so it maps to a NOT NULL
            // column capped at 10 characters.
            builder.Property(p => p.OgunAdi)
                .HasColumnName("OGUN_ADI")
                .HasMaxLength(10)
                .IsRequired();
            // These five Iase columns and BirdenFazlaTanimlanabilir have a maximum length of one.
            // Apart from FaturaAdi's 100-character limit, the remaining columns set neither a
            // length nor a required flag, so EF Core takes both from the entity property types.
            builder.Property(p => p.IasePerSay)
                .HasColumnName("IASE_PER_SAY")
                .HasMaxLength(1);
            builder.Property(p => p.IaseVardSay)
                .HasColumnName("IASE_VARD_SAY")
                .HasMaxLength(1);
            builder.Property(p => p.IaseNobSay)
                .HasColumnName("IASE_NOB_SAY")
                .HasMaxLength(1);
            builder.Property(p => p.IaseSirketperSay)
                .HasColumnName("IASE_SIRKETPER_SAY")
                .HasMaxLength(1);
            builder.Property(p => p.IaseStajyerSay)
                .HasColumnName("IASE_STAJYER_SAY")
                .HasMaxLength(1);
            builder.Property(p => p.BirdenFazlaTanimlanabilir)
                .HasColumnName("BIRDEN_FAZLA_TANIMLANABILIR")
                .HasMaxLength(1);
            builder.Property(p => p.OgunFiyati)
                .HasColumnName("OGUN_FIYATI");
            builder.Property(p => p.FaturaAdi)
                .HasColumnName("FATURA_ADI")
                .HasMaxLength(100);
            builder.Property(p => p.Siralama)
                .HasColumnName("SIRALAMA");
            builder.Property(p => p.OgunTuru)
                .HasColumnName("OGUN_TURU");
            builder.Property(p => p.PdksKodu)
                .HasColumnName("PDKS_KODU");
            builder.Property(p => p.OgunBaslangic)
                .HasColumnName("OGUN_BASLANGIC");
            builder.Property(p => p.Kilitli)
                .HasColumnName("KILITLI");
            builder.Property(p => p.KilitleyenKullanici)
                .HasColumnName("KILITLEYEN_KULLANICI");
            builder.Property(p => p.OgunBitis)
                .HasColumnName("OGUN_BITIS");
            builder.Property(p => p.Silindi)
                .HasColumnName("SILINDI");
            builder.Property(p => p.SilinmeTarihi)
                .HasColumnName("SILINME_TARIHI");
            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.HasKey(p => p.Id)
                .HasName("PK_DYT_OGUNLER");
            builder.ToTable("DYT_OGUNLER");
        }
    }
}
