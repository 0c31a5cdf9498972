/*
 * Maps the Sabitler entity to the SABITLER table and gives every property an explicit column name.
 * Id is the key under the PK_SABITLER constraint, with the SABITLER_SIRANO sequence.
 */
using System;

using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class SabitlerMap: IEntityTypeConfiguration<Sabitler>
    {

        /// <summary>
        /// EF Core builds the model from all of these calls together, so calling ToTable first
        /// rather than last changes nothing. Only the properties listed below get explicit column
        /// names.
        /// </summary>
        public void Configure(EntityTypeBuilder<Sabitler> builder)
        {
            //Tablo adı (null olamaz)
            builder.ToTable("SABITLER");

            //Alanlar...
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("SABITLER_SIRANO");
            builder.Property(p => p.MesaiBaslangic)
                .HasColumnName("MESAI_BASLANGIC");
            builder.Property(p => p.MesaiBitis)
                .HasColumnName("MESAI_BITIS");
            builder.Property(p => p.SabitKurumId)
                .HasColumnName("SABIT_KURUM_ID");
            builder.Property(p => p.KurumIl)
                .HasColumnName("KURUM_IL");
            builder.Property(p => p.KurumIlce)
                .HasColumnName("KURUM_ILCE");

            //Key ve Index
            builder.HasKey(p => p.Id)
                .HasName("PK_SABITLER");
        }
    }
}
