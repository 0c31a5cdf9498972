/*
 * Maps the TaniOnTani entity onto the TANI_ONTANI table for EF Core. Each property gets an
 * explicit upper-case column name, and the required columns and length limits are set. The primary
 * key and six named indexes are then declared. Configure ends by calling the partial hook, so any
 * extra mapping in another part of the class runs after everything here.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


#nullable disable

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal partial class TaniOnTaniMap : IEntityTypeConfiguration<TaniOnTani>
    {  
    	public void Configure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<TaniOnTani> builder)
        {
            // The key column SIRA_NO is required, and the extension HasSequence<int> from the
            // referenced library is given the sequence name TANI_ONTANI_SIRANO for it.
            builder.Property(p => p.Id).HasColumnName(@"SIRA_NO").IsRequired().HasSequence<int>("TANI_ONTANI_SIRANO");
            // Under #nullable disable, reference-type properties are optional by EF Core
            // convention. Explicit IsRequired calls like these are therefore what make such
            // columns NOT NULL. YatPol is also capped at one character.
            builder.Property(p => p.YatPol).HasColumnName(@"YAT_POL").IsRequired().HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName(@"PROTOKOL_NO").IsRequired();
            builder.Property(p => p.KimlikNo).HasColumnName(@"KIMLIK_NO").IsRequired();
            builder.Property(p => p.Turu).HasColumnName(@"TURU").IsRequired();
            builder.Property(p => p.TaniOntani).HasColumnName(@"TANI_ONTANI").IsRequired();
            builder.Property(p => p.KayitId).HasColumnName(@"KAYIT_SIRANO").IsRequired();
            builder.Property(p => p.PolSer).HasColumnName(@"POL_SER");
            builder.Property(p => p.CiktiAlindi).HasColumnName(@"CIKTI_ALINDI");
            builder.Property(p => p.TaniTuru).HasColumnName(@"TANI_TURU");
            builder.Property(p => p.OlumTaniTuru).HasColumnName(@"OLUM_TANI_TURU");
            builder.Property(p => p.Yil).HasColumnName(@"YIL");
            builder.Property(p => p.KayitTarihi).HasColumnName(@"KAYIT_TARIHI");
            builder.Property(p => p.OturumKodu).HasColumnName(@"OTURUM_KODU");
            builder.Property(p => p.KullaniciKodu).HasColumnName(@"KULLANICI_KODU");
            builder.Property(p => p.DoktorKodu).HasColumnName(@"DOKTOR_KODU");
            builder.Property(p => p.AnaEkTani).HasColumnName(@"ANA_EK_TANI");
            builder.Property(p => p.OlumdenOnceBaslama).HasColumnName(@"OLUMDEN_ONCE_BASLAMA");
            builder.Property(p => p.OlumdenOnceBaslamaGunayyil).HasColumnName(@"OLUMDEN_ONCE_BASLAMA_GUNAYYIL");
            builder.Property(p => p.Muayenehizmetid).HasColumnName(@"MUAYENEHIZMETID");
            builder.Property(p => p.MeslekiMazuriyet).HasColumnName(@"MESLEKI_MAZURIYET");
            builder.Property(p => p.MeslekiTani).HasColumnName(@"MESLEKI_TANI");
            builder.Property(p => p.KonsulteTanisi).HasColumnName(@"KONSULTE_TANISI").HasMaxLength(1);
            // The primary key constraint is named PK_TANIONTANI on the Id property, which was
            // mapped to SIRA_NO above.
            builder.HasKey(p => p.Id).HasName(@"PK_TANIONTANI");
            builder.HasIndex(p => p.MeslekiMazuriyet).HasDatabaseName(@"NDX_TANI_ONTANI_25");
            // The same two columns are indexed again below in the opposite order. A query
            // filtering on ProtokolNo alone or on YatPol alone can then use the leading column of
            // one of these indexes.
            builder.HasIndex(p => new { p.ProtokolNo, p.YatPol }).HasDatabaseName(@"TANI_ONTANI_IDX1");
            builder.HasIndex(p => p.KimlikNo).HasDatabaseName(@"TANI_ONTANI_KIMLIKNO");
            builder.HasIndex(p => p.PolSer).HasDatabaseName(@"TANI_ONTANI_POLSER");
            builder.HasIndex(p => p.TaniOntani).HasDatabaseName(@"TANI_ONTANI_TNI");
            builder.HasIndex(p => new { p.YatPol, p.ProtokolNo }).HasDatabaseName(@"TANI_ONTANI_YATPOL");
            builder.ToTable(@"TANI_ONTANI");

            // The hook runs after every mapping above, so whatever it configures for the same
            // property, key or index replaces the settings made here.
            OnConfigurePartial(builder);
        }
        
    	/// <summary>
    	/// Declared without a body. If no other part of the partial class implements it, the
    	/// compiler removes the call in Configure.
    	/// </summary>
    	partial void OnConfigurePartial(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<TaniOnTani> builder);
    }
}
