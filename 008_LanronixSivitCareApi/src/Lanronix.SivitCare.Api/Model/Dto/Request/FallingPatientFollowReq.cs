/*
 * Report of a patient fall, giving when and where it happened, the risk score, who reported it,
 * free-text status before and after, and a list of transaction info items.
 */
using LanroNix.Model.Dto.Abstractions;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class FallingPatientFollowReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Place, Notifier and NotifierJob are int codes, not text.
        /// </summary>
        public int Place { get; set; }
        public int RiskScore { get; set; }
        public int Notifier { get; set; }
        public int NotifierJob { get; set; }
        public string PrecautionsTaken { get; set; }
        public string GeneralStatusBeforeFalling { get; set; }
        public string GeneralStatusAfterFalling { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Stays null, not empty, if omitted from the body.
        /// </summary>
        public List<TransactionInfoItemDto> TransactionInfoItems { get; set; }
    }
}
