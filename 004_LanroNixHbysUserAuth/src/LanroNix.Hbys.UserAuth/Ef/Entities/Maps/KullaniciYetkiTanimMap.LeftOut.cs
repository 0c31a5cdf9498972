/*
 * Maps KullaniciYetkiTanim onto KULLANICILAR_YETKI_TANIM. It gives every property an explicit
 * column name, makes Id the key fed by a sequence, and caps the single string column at one
 * character. UserAuthContext applies it while building the model, and the order of the builder
 * calls does not matter.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    internal class KullaniciYetkiTanimMap : IEntityTypeConfiguration<KullaniciYetkiTanim>
    {
        public void Configure(EntityTypeBuilder<KullaniciYetkiTanim> builder)
        {
            // Names KULLANICILAR_SIRANO, the same sequence KullaniciMap names for Kullanici.Id;
            // UserAuthContext declares it only once.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("KULLANICILAR_SIRANO");

            // This int? column and those below are optional and stored under the names given, with
            // no length or precision settings.
            builder.Property(p => p.AnamnezYetki).HasColumnName("ANAMNEZ_YETKI");

            builder.Property(p => p.DosyaGormeYetki).HasColumnName("DOSYA_GORME_YETKI");

            builder.Property(p => p.DosyaMudahaleYetki).HasColumnName("DOSYA_MUDAHALE_YETKI");

            builder.Property(p => p.EDogumRaporYetki).HasColumnName("E_DOGUM_RAPOR_YETKI");

            builder.Property(p => p.EreceteYetki).HasColumnName("E_RECETE_YETKI");

            builder.Property(p => p.HastaRaporDuzenlemmeYetki).HasColumnName("HASTA_RAPOR_DUZENLEMME_YETKI");

            builder.Property(p => p.HastaRaporGormeYetki).HasColumnName("HASTA_RAPOR_GORME_YETKI");

            builder.Property(p => p.HastaRaporSilmeYetki).HasColumnName("HASTA_RAPOR_SILME_YETKI");

            builder.Property(p => p.HizmetMudahaleYetki).HasColumnName("HIZMET_MUDAHALE_YETKI");

            builder.Property(p => p.HsbPlanYetki).HasColumnName("HSB_PLAN_YETKI");

            // The only string property of this entity, at most one character long; every other
            // property is an int?.
            builder.Property(p => p.IlacIslServisSecebilir).HasColumnName("ILAC_ISL_SERVIS_SECEBILIR").HasMaxLength(1);

            builder.Property(p => p.KanGrubuYetki).HasColumnName("KAN_GRUBU_YETKI");

            builder.Property(p => p.KimlikmudahaleYetki).HasColumnName("KIMLIKMUDAHALE_YETKI");

            builder.Property(p => p.KonsulteIslemYetki).HasColumnName("KONSULTE_ISLEM_YETKI");

            builder.Property(p => p.LabDenetimliYapmaYetki).HasColumnName("LAB_DENETIMLI_YAPMA_YETKI");

            builder.Property(p => p.MamaOnayi).HasColumnName("MAMA_ONAYI");

            builder.Property(p => p.MedulaYetki).HasColumnName("MEDULA_YETKI");

            builder.Property(p => p.OdaYetkileri).HasColumnName("ODA_YETKILERI");

            builder.Property(p => p.OrderYetki).HasColumnName("ORDER_YETKI");

            builder.Property(p => p.OrderIslemleriYetki).HasColumnName("ORDER_ISLEMLERI_YETKI");

            builder.Property(p => p.RandevuMudahaleYetki).HasColumnName("RANDEVU_MUDAHALE_YETKI");

            builder.Property(p => p.RezervedenDusurme).HasColumnName("REZERVEDEN_DUSURME");

            builder.Property(p => p.SevkYetki).HasColumnName("SEVK_YETKI");

            builder.Property(p => p.TaniIslemYetki).HasColumnName("TANI_ISLEM_YETKI");

            // Single-column primary key on Id, so each SIRA_NO value may appear only once in the
            // table.
            builder.HasKey(p => p.Id);
            // Sets the table explicitly; otherwise EF Core would use the DbSet name,
            // KullaniciYetkiTanimlari, by convention.
            builder.ToTable("KULLANICILAR_YETKI_TANIM");
        }
    }
}
