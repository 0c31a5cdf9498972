/*
 * Adds an Id, a transaction date and a derived YgaYuzde percentage to the NutritionGomezReq
 * fields.
 */
using System;
using LanroNix.Model.Dto.Abstractions;
using LanroNix.Utils.Converter;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class NutritionGomezRes: Request.NutritionGomezReq
    {
        public int Id { get; set; }

        /// <summary>
        /// The ratio is rounded to two places and then scaled by 100: 45.5 / 60 = 0.7583, which
        /// rounds to 0.76 and gives 76. The result is null if either value is missing or the
        /// divisor is zero.
        /// </summary>
        public decimal? YgaYuzde => YgAgirlik.HasValue && YgSaglikAgirlik.HasValue && YgSaglikAgirlik.Value != 0
            ? TypeConverter.toDecimal(Math.Round(YgAgirlik.Value / YgSaglikAgirlik.Value, 2) * 100)
            : null;

        public DateTime? IslemTarihi { get; set; }
    }
}
