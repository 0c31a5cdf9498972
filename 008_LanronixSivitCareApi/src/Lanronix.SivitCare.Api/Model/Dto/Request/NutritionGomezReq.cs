/*
 * Nutrition input keyed by OnkayitNo and ProtokolNo, both decimal?, with measurements as double?
 * and a NutritionClassType enum.
 */
using System.ComponentModel.DataAnnotations;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NutritionGomezReq : RaldezaDto
    {
        public decimal? OnkayitNo { get; set; }
        public NutritionClassType? SinifTipi { get; set; }
        /// <summary>
        /// Measurements are double? and bind as null when omitted, so a missing measure stays
        /// distinct from 0.
        /// </summary>
        public double? YgAgirlik { get; set; }
        public double? YgSaglikAgirlik { get; set; }
        public double? YgBoy { get; set; }
        public double? YgSaglikBoy { get; set; }
        public double? BgAgirlik { get; set; }
        public double? BgSaglikBoy { get; set; }
        /// <summary>
        /// Decimal, unlike the double measurement fields around it.
        /// </summary>
        public decimal? Malnutrisyon { get; set; }
        public double? BasCevresi { get; set; }
        public double? GogusCevresi { get; set; }
        /// <summary>
        /// MaxLength(1) limits YatPol to one character, and a null value still passes this check.
        /// </summary>
        [MaxLength(1)]
        public string YatPol { get; set; }
        public decimal? ProtokolNo { get; set; }
    }
}
