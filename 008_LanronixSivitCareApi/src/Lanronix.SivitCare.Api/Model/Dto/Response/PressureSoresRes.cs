/*
 * Pressure sore record linked to a patient, pre-registration and protocol, all nullable. It holds
 * region, stage, area, evaluation, scale score and an inline image.
 */
using System;
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class PressureSoresRes : RaldezaDto
    {
        public int Id { get; set; }
        public DateTime? RecordDate { get; set; }
        public int? PreRegisterId { get; set; }
        public int? PatientId { get; set; }
        public int? Area { get; set; }
        public int? Stage { get; set; }
        public int? ProtocolNo { get; set; }
        public PressureSoresPlaceOfRegion? PlaceOfRegion { get; set; }
        public PressureSoreEvaluation? Evaluation { get; set; }
        /// <summary>
        /// Size is free text here, unlike the decimal Width and Height on PressureSoreDetailRes.
        /// </summary>
        public string Size { get; set; }
        public string Description { get; set; }
        public PressureSoresScaleType? ScaleType { get; set; }
        public int? Score { get; set; }
        public byte[] Image { get; set; }
        public string User { get; set; }
    }
}
