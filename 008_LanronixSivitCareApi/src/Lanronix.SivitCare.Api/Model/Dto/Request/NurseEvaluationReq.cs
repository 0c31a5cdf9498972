/*
 * Free-text nurse evaluation for a protocol number; Date is nullable and binds as null when
 * omitted.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NurseEvaluationReq : RaldezaDto
    {
        public int ProtocolNo { get; set; }
        public string Evaluation { get; set; }
        public DateTime? Date { get; set; }
    }
}
