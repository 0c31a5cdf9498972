/*
 * Holds one record of nullable score values, most of them float?, together with two nullable enum
 * values for SeptikSok and SepsisDurumu beside the int Id.
 */
#nullable disable

using System;
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Ef.Entities
{
    public class ApacheScore : RaldezaEntity, IRaldezaIntId
    {

        public int? OnkayitId { get; set; }
        /// <summary>
        /// float keeps about seven significant digits, so 0.1 is stored as 0.100000001, and
        /// equality comparisons on these scores can miss values that look the same.
        /// </summary>
        public float? Skor { get; set; }
        public float? BeklenenOran { get; set; }
        public int? IslemYapan { get; set; }
        public int? OturumKodu { get; set; }
        public DateTime? IslemTarihi { get; set; }
        public float? Euroscore { get; set; }
        public float? Saps2 { get; set; }
        public float? Sofa { get; set; }
        public float? Casus { get; set; }
        public float? Saps2Genisletilmis { get; set; }
        public float? BeklenenOranDuzeltilmis { get; set; }
        public float? Snapii { get; set; }
        public float? Snappeii { get; set; }
        /// <summary>
        /// Prism alone is int? among the score values, so casting a float result into it truncates
        /// it; for example, 12.7f becomes 12.
        /// </summary>
        public int? Prism { get; set; }
        public float? PrismBeklnenOlumOrn { get; set; }
        public float? Pelod { get; set; }
        public float? PelodBeklenenOlumOrani { get; set; }
        public SepticShockType? SeptikSok { get; set; }
        public SepsisStatusType? SepsisDurumu { get; set; }
        public int Id { get; set; }
    }
}
