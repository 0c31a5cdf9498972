/*
 * Maps HmsSantralKateterOnlem onto HMS_SANTRAL_KATETER_ONLM. Each record holds the date and an
 * OnkayitId, plus a long set of per-record columns. SIRA_NO is the key column and is paired with
 * the sequence name given to HasSequence<int>. The primary-key constraint uses the name
 * SYS_C00648272 exactly as written. OnkayitId has a non-unique index, so many rows can carry the
 * same value.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// Internal, so only code in this assembly can reference this configuration directly.
    /// </summary>
    internal class HmsSantralKateterOnlemMap : IEntityTypeConfiguration<HmsSantralKateterOnlem>
    {
        public void Configure(EntityTypeBuilder<HmsSantralKateterOnlem> builder)
        {
            // Primary Key
			builder.Property(p => p.Id).HasColumnName(@"SIRA_NO").IsRequired().HasSequence<int>("HMS_SNTRL_KTTR_ONLM_ID");

            // Properties
            builder.Property(p => p.Tarih).HasColumnName(@"TARIH").IsRequired();
            // Tarih and OnkayitId are the only non-key properties marked required, so their
            // columns are non-nullable in the model. The remaining columns follow their property
            // types.
            builder.Property(p => p.OnkayitId).HasColumnName(@"ONKAYIT_SIRANO").IsRequired();
            builder.Property(p => p.YapilanIslem).HasColumnName(@"YAPILAN_ISLEM");
            builder.Property(p => p.SkTipi).HasColumnName(@"SK_TIPI");
            builder.Property(p => p.SkKullanimAmaci).HasColumnName(@"SK_KULLANIM_AMACI");
            builder.Property(p => p.SkTakmaSekli).HasColumnName(@"SK_TAKMA_SEKLI");
            builder.Property(p => p.SkTakanKisi).HasColumnName(@"SK_TAKAN_KISI");
            builder.Property(p => p.SkTakIlkBasarili).HasColumnName(@"SK_TAK_ILK_BASARILI");
            builder.Property(p => p.SkBasarisizDegisen).HasColumnName(@"SK_BASARISIZ_DEGISEN");
            builder.Property(p => p.TakmaOncesiElHijen).HasColumnName(@"TAKMA_ONCESI_EL_HIJEN");
            builder.Property(p => p.TakmaOncesiCiltAntisepsis).HasColumnName(@"TAKMA_ONCESI_CILT_ANTISEPSIS");
            builder.Property(p => p.TakmaOncesiCiltKuruma).HasColumnName(@"TAKMA_ONCESI_CILT_KURUMA");
            builder.Property(p => p.HastaUstuTamKapatma).HasColumnName(@"HASTA_USTU_TAM_KAPATMA");
            builder.Property(p => p.TakmadaEldiven).HasColumnName(@"TAKMADA_ELDIVEN");
            builder.Property(p => p.TakmadaOnluk).HasColumnName(@"TAKMADA_ONLUK");
            builder.Property(p => p.TakmadaBone).HasColumnName(@"TAKMADA_BONE");
            builder.Property(p => p.TakmadaMaske).HasColumnName(@"TAKMADA_MASKE");
            builder.Property(p => p.SahaSterilKoruma).HasColumnName(@"SAHA_STERIL_KORUMA");
            // The TakmadaYardim columns match the Takmada columns above one to one, but each has
            // its own column, so the two sets are stored separately.
            builder.Property(p => p.TakmadaYardimEldiven).HasColumnName(@"TAKMADA_YARDIM_ELDIVEN");
            builder.Property(p => p.TakmadaYardimOnluk).HasColumnName(@"TAKMADA_YARDIM_ONLUK");
            builder.Property(p => p.TakmadaYardimBone).HasColumnName(@"TAKMADA_YARDIM_BONE");
            builder.Property(p => p.TakmadaYardimMaske).HasColumnName(@"TAKMADA_YARDIM_MASKE");
            builder.Property(p => p.YardimciSahaSterilKoruma).HasColumnName(@"YARDIMCI_SAHA_STERIL_KORUMA");
            builder.Property(p => p.IslemSonrasiPansuman).HasColumnName(@"ISLEM_SONRASI_PANSUMAN");
            builder.Property(p => p.Goster).HasColumnName(@"GOSTER");
            // These two properties map to ISLEM_YAPAN and ISLEM_TARIHI, whose names do not come
            // from the property names as most columns here do.
            builder.Property(p => p.TransactionByUser).HasColumnName(@"ISLEM_YAPAN");
            builder.Property(p => p.TransactionDate).HasColumnName(@"ISLEM_TARIHI");
            // TakiliGeldi is the only property here with a length limit. HasMaxLength(1) declares
            // a one-character column, which EF Core uses when it generates the schema and sizes
            // command parameters.
            builder.Property(p => p.TakiliGeldi).HasColumnName(@"TAKILI_GELDI").HasMaxLength(1);

            // Primary Key
			builder.HasKey(p => p.Id).HasName("SYS_C00648272");

            // Index - Unique and Non-Unique Constraints
			builder.HasIndex(p => p.OnkayitId).HasDatabaseName("INXHMS_SANTRAL_KATETER");            

            // Table & Column Mappings
			builder.ToTable("HMS_SANTRAL_KATETER_ONLM");
        }
    }
}
