/*
 * Maps YbGozDegerlendirme onto YB_GOZ_DEGERLENDIRME: eight Sol/Sag column pairs, the PROTOKOL_NO
 * and ONKAYIT_SIRANO columns, record columns, and five KRMD columns. Only the key is marked
 * required, so every other column's nullability follows its property type. Each column name is set
 * explicitly, so renaming a property leaves the table unchanged.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Reflection.Metadata;
using Lanronix.SivitCare.Ef;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class YbGozDegerlendirmeMap : IEntityTypeConfiguration<YbGozDegerlendirme>
    {
        public void Configure(EntityTypeBuilder<YbGozDegerlendirme> builder)
        {
            // The sequence name uses a SEQ_ prefix and is passed verbatim, so it must match the
            // database object exactly.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("SEQ_YB_GOZ_DEGERLENDIRME");
            // Each Sol property maps to a SOL_ column and has a matching Sag property mapped to a
            // SAG_ column.
            builder.Property(p => p.SolPupilSkalasi).HasColumnName("SOL_PUPIL_SKALASI");
            builder.Property(p => p.SagPupilSkalasi).HasColumnName("SAG_PUPIL_SKALASI");
            builder.Property(p => p.SolIsikRefleksi).HasColumnName("SOL_ISIK_REFLEKSI");
            builder.Property(p => p.SagIsikRefleksi).HasColumnName("SAG_ISIK_REFLEKSI");
            builder.Property(p => p.SolIzokorik).HasColumnName("SOL_IZOKORIK");
            builder.Property(p => p.SagIzokorik).HasColumnName("SAG_IZOKORIK");
            builder.Property(p => p.SolAnizokorik).HasColumnName("SOL_ANIZOKORIK");
            builder.Property(p => p.SagAnizokorik).HasColumnName("SAG_ANIZOKORIK");
            builder.Property(p => p.SolMiyotik).HasColumnName("SOL_MIYOTIK");
            builder.Property(p => p.SagMiyotik).HasColumnName("SAG_MIYOTIK");
            builder.Property(p => p.SolDilate).HasColumnName("SOL_DILATE");
            builder.Property(p => p.SagDilate).HasColumnName("SAG_DILATE");
            builder.Property(p => p.SolFixDilate).HasColumnName("SOL_FIX_DILATE");
            builder.Property(p => p.SagFixDilate).HasColumnName("SAG_FIX_DILATE");
            builder.Property(p => p.SolLaterealizasyon).HasColumnName("SOL_LATEREALIZASYON");
            builder.Property(p => p.SagLaterealizasyon).HasColumnName("SAG_LATEREALIZASYON");
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
            // OnkayitSirano binds to ONKAYIT_SIRANO, the same column name other maps here bind to
            // a property called OnkayitId.
            builder.Property(p => p.OnkayitSirano).HasColumnName("ONKAYIT_SIRANO");
            builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");
            builder.Property(p => p.KayitYapanKullanici).HasColumnName("KAYIT_YAPAN_KULLANICI");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            // These five Raldeza properties map to KRMD-prefixed columns written without
            // separators, so the column names cannot be derived from the property names and must
            // be kept in step here by hand.
            builder.Property(p => p.RaldezaInsOturumId).HasColumnName("KRMDINSOTURUMID");
            builder.Property(p => p.RaldezaInsDate).HasColumnName("KRMDINSDATE");
            builder.Property(p => p.RaldezaLastUpOturumId).HasColumnName("KRMDLASTUPOTURUMID");
            builder.Property(p => p.RaldezaLastUpdate).HasColumnName("KRMDLASTUPDATE");
            builder.Property(p => p.RaldezaVersiyon).HasColumnName("KRMDVERSIYON");

            // The key constraint keeps its fixed database name.
            builder.HasKey(p => p.Id).HasName("SYS_C00780789");
            builder.ToTable("YB_GOZ_DEGERLENDIRME");
        }
    }
}
