/*
 * Maps AntTakip onto the ANT_TAKIP table with one explicitly named column per property, keyed on
 * SIRA_NO. Only the key is marked required, and only ACIKLAMA has a length cap. Every other column
 * therefore takes its nullability and type from the CLR property types and EF Core conventions,
 * with nullable reference checks disabled. Because column names are given as strings, renaming a
 * property never changes the schema.
 */
#nullable disable
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	public class AntTakipMap : IEntityTypeConfiguration<AntTakip>
	{
		public void Configure(EntityTypeBuilder<AntTakip> builder)
		{
			builder.ToTable("ANT_TAKIP");
			// The key is declared without HasName, so the constraint name comes from EF Core's
			// convention.
			builder.HasKey(x => x.Id);
			// SIRA_NO is required and linked, through the LanroNix extension, to the
			// ANT_TAKIP_SIRANO sequence.
			builder.Property(x => x.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("ANT_TAKIP_SIRANO");
			builder.Property(x => x.KayitTarihi).HasColumnName("KAYIT_TARIHI");
			builder.Property(x => x.SeansNo).HasColumnName("SEANS_NO");
			builder.Property(x => x.Ates).HasColumnName("ATES");
			builder.Property(x => x.Nabiz).HasColumnName("NABIZ");
			builder.Property(x => x.SistolikKanBasinci).HasColumnName("SISTOLIK_KAN_BASINCI");
			builder.Property(x => x.DiastolikKanBasinci).HasColumnName("DIASTOLIK_KAN_BASINCI");
			builder.Property(x => x.OnkayitSirano).HasColumnName("ONKAYIT_SIRANO");
			builder.Property(x => x.Solunum).HasColumnName("SOLUNUM");
			builder.Property(x => x.IslemYapan).HasColumnName("ISLEM_YAPAN");
			builder.Property(x => x.OturumKodu).HasColumnName("OTURUM_KODU");
			builder.Property(x => x.CiltGorunum).HasColumnName("CILT_GORUNUM");
			builder.Property(x => x.Suur).HasColumnName("SUUR");
			builder.Property(x => x.Idrar).HasColumnName("IDRAR");
			builder.Property(x => x.Diski).HasColumnName("DISKI");
			// ACIKLAMA allows up to 4000 characters, well above the 250 used for ACIKLAMA in
			// AgriTanilamaMap.
			builder.Property(x => x.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
			builder.Property(x => x.Diren).HasColumnName("DIREN");
			builder.Property(x => x.Kansekeri).HasColumnName("KANSEKERI");
			builder.Property(x => x.AgriTakibi).HasColumnName("AGRI_TAKIBI");
			builder.Property(x => x.OrderUygulamaSirano).HasColumnName("ORDER_UYGULAMA_SIRANO");
			builder.Property(x => x.Spo2).HasColumnName("SPO2");
			// The property and column spellings differ here (Katater to KATETER) and for Noroloji
			// below (NOROLOJIN). Renaming either side means updating the string, not just the
			// property.
			builder.Property(x => x.Katater).HasColumnName("KATETER");
			builder.Property(x => x.RuhsalDurum).HasColumnName("RUHSAL_DURUM");
			builder.Property(x => x.Noroloji).HasColumnName("NOROLOJIN");
			builder.Property(x => x.Emosyonel).HasColumnName("EMOSYONEL");
			builder.Property(x => x.Peep).HasColumnName("PEEP");
			builder.Property(x => x.Uygulamalar).HasColumnName("UYGULAMALAR");
			builder.Property(x => x.AtesOlcumYeri).HasColumnName("ATES_OLCUM_YERI");
			builder.Property(x => x.OksijenTedavi).HasColumnName("OKSIJEN_TEDAVI");
			builder.Property(x => x.O2Lt).HasColumnName("O2LT");
			builder.Property(x => x.Dilatasyon).HasColumnName("DILATASYON");
			builder.Property(x => x.Efesman).HasColumnName("EFESMAN");
			builder.Property(x => x.Poche).HasColumnName("POCHE");
			builder.Property(x => x.Cks).HasColumnName("CKS");
		}
	}
}
