/*
 * Entity row with FullName, TcKimlikNo and StokDepono strings, an optional SabitKurumId and a
 * decimal? Turu.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace LanroNix.Inpatient.Ef.Entities
{
    public class Kullanicilar : RaldezaEntity, IRaldezaIntId
    {
        public string FullName { get; set; }

        public int? SabitKurumId { get; set; }

        public int Id { get; set; }

        public string TcKimlikNo { get; set; }

        /// <summary>
        /// Turu is decimal? here, unlike the enum-typed Turu on DoktorBekleyenOnaylar.
        /// </summary>
        public decimal? Turu { get; set; }

        public string StokDepono { get; set; }
        
    }
}
