
/*
 * Maps the KullaniciYetkiTanim entity onto the KULLANICI_YETKI_TANIMLARI table for Entity
 * Framework Core, with one row per KULLANICI_KODU value. EF Core calls Configure while it builds
 * the model. Each Property call only binds a property to an explicitly named column. Apart from
 * the key, the required Id and one length limit, no constraints are added, so the other columns'
 * nullability and types follow the entity's property types by convention.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    /// <summary>
    /// Represents a mapping configuration for the "KullaniciYetkiTanim" entity.
    /// </summary>
    internal class KullaniciYetkiTanimMap : IEntityTypeConfiguration<KullaniciYetkiTanim>
    {
        /// <summary>
        /// Configures the mapping for the "KullaniciYetkiTanim" entity.
        /// </summary>
        public void Configure(EntityTypeBuilder<KullaniciYetkiTanim> builder)
        {
            // Id is stored in KULLANICI_KODU, the same column name KullaniciUyelikMap uses for
            // KullaniciKodu. IsRequired makes it non-nullable.
            builder.Property(p => p.Id).HasColumnName("KULLANICI_KODU").IsRequired();
            builder.Property(p => p.AnamnezYetki).HasColumnName("ANAMNEZ_YETKI");
            builder.Property(p => p.DosyaGormeYetki).HasColumnName("DOSYAGORMEYETKI");
            builder.Property(p => p.DosyaMudahaleYetki).HasColumnName("DOSYAMUDAHALEYETKI");
            builder.Property(p => p.EDogumRaporYetki).HasColumnName("E_DOGUM_RAPOR_YETKI");
            builder.Property(p => p.EreceteYetki).HasColumnName("ERECETE_YETKI");
            builder.Property(p => p.HastaRaporDuzenlemmeYetki).HasColumnName("HASTARAPORDUZENLEMMEYETKI");
            builder.Property(p => p.HastaRaporGormeYetki).HasColumnName("HASTARAPORGORMEYETKI");
            builder.Property(p => p.HastaRaporSilmeYetki).HasColumnName("HASTARAPORSILMEYETKI");
            builder.Property(p => p.HizmetMudahaleYetki).HasColumnName("HIZMETMUDAHALEYETKI");
            builder.Property(p => p.HsbPlanYetki).HasColumnName("HSB_PLAN_YETKI");
            // This is the only column given a length here: HasMaxLength(1) allows at most one
            // character.
            builder.Property(p => p.IlacIslServisSecebilir).HasColumnName("ILAC_ISL_SERVIS_SECEBILIR").HasMaxLength(1);
            builder.Property(p => p.KanGrubuYetki).HasColumnName("KAN_GRUBU_YETKI");
            builder.Property(p => p.KimlikmudahaleYetki).HasColumnName("KIMLIKMUDAHALEYETKI");
            builder.Property(p => p.KonsulteIslemYetki).HasColumnName("KONSULTE_ISLEM_YETKI");
            builder.Property(p => p.LabDenetimliYapmaYetki).HasColumnName("LAB_DENETIMLI_YAPMA_YETKI");
            builder.Property(p => p.MamaOnayi).HasColumnName("MAMA_ONAYI");
            builder.Property(p => p.MedulaYetki).HasColumnName("MEDULA_YETKI");
            builder.Property(p => p.OdaYetkileri).HasColumnName("ODAYETKILERI");
            builder.Property(p => p.OrderYetki).HasColumnName("ORDER_YETKI");
            builder.Property(p => p.OrderIslemleriYetki).HasColumnName("ORDERISLEMLERIYETKI");
            builder.Property(p => p.RandevuMudahaleYetki).HasColumnName("RANDEVU_MUDAHALE_YETKI");
            builder.Property(p => p.RezervedenDusurme).HasColumnName("REZERVEDEN_DUSURME");
            builder.Property(p => p.SevkYetki).HasColumnName("SEVK_YETKI");
            builder.Property(p => p.TaniIslemYetki).HasColumnName("TANI_ISLEM_YETKI");

            // Id alone is the primary key, so the table holds at most one row of these settings
            // per KULLANICI_KODU value. Adding a second row with the same Id is rejected as a
            // duplicate key.
            builder.HasKey(p => p.Id);
            builder.ToTable("KULLANICI_YETKI_TANIMLARI");
        }
    }
}
