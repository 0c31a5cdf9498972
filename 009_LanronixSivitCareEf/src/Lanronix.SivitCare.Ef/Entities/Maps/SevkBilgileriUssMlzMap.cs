/*
 * Maps SevkBilgileriUssMlz onto the SEVK_BILGILERI_USS_MLZ table, giving each property an explicit
 * column name. Id, SevkId and MalzemeMiktari are marked required. Id is tied to a named sequence
 * through the imported extension, while the primary key constraint name is left to EF Core's
 * convention.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	public class SevkBilgileriUssMlzMap : IEntityTypeConfiguration<SevkBilgileriUssMlz>
	{
        public void Configure(EntityTypeBuilder<SevkBilgileriUssMlz> builder)
        {
            builder.ToTable("SEVK_BILGILERI_USS_MLZ");

            builder.HasKey(x => x.Id);

            // The sequence name is its own string and is not derived from the table name, so it
            // has to match the database object by itself.
            builder.Property(x => x.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence<int>("SEVK_BILGI_USS_MLZ_ID");

            builder.Property(x => x.SevkId)
                .HasColumnName("SEVK_SIRANO")
                .IsRequired();

            builder.Property(x => x.MalzemeTanimi)
                .HasColumnName("MALZEME_TANIMI");

            builder.Property(x => x.MalzemeMiktari)
                .HasColumnName("MALZEME_MIKTARI")
                .IsRequired();

            builder.Property(x => x.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(x => x.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(x => x.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(x => x.MalzemeKodu)
                .HasColumnName("MALZEME_KODU");


        }
    }
}
