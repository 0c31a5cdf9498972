/*
 * Fall-risk scale entry that records the selected factors as a list of ids instead of one score
 * per item.
 */
using LanroNix.Model.Dto.Abstractions;
using System;
using System.Collections.Generic;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class FallRiskScaleReq : RaldezaDto
    {
        /// <summary>
        /// Unlike the Scale2 requests, the date and most numeric fields here are nullable.
        /// </summary>
        public DateTime? RecordDate { get; set; }
        public int PreRegisterId { get; set; }
        public DegerlendirmeTuru? EvaluationType { get; set; }
        public int? Evaluative { get; set; }
        public int? ScaleType { get; set; }
        public int? Warnings { get; set; }
        public string Description { get; set; }
        public int? ProtocolNo { get; set; }
        /// <summary>
        /// A list, unlike the single FactorId in FallRiskScoreReq; if omitted from the body it
        /// stays null, not empty.
        /// </summary>
        public List<int> FactorId { get; set; }
    }
}
