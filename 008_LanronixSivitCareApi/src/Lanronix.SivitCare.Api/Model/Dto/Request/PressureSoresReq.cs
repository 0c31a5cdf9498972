/*
 * Describes a pressure sore for a registration: region, evaluation, area, stage, size text,
 * description, and an optional scale type with score.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PressureSoresReq : RaldezaDto
    {
        /// <summary>
        /// Nullable here, unlike most requests that key on PreRegisterId.
        /// </summary>
        public int? PreRegisterId { get; set; }
        public PressureSoresPlaceOfRegion? PlaceOfRegion { get; set; }
        public PressureSoreEvaluation? Evaluation { get; set; }
        public int? Area { get; set; }
        public int? Stage { get; set; }
        public string Size { get; set; }
        public string Description { get; set; }
        public PressureSoresScaleType? ScaleType { get; set; }
        /// <summary>
        /// Score pairs with ScaleType, and both are nullable.
        /// </summary>
        public int? Score { get; set; }
    }
}
