/*
 * EpicrisisReq fields as stored, plus id, date, recording user and doctor. Date is non-nullable
 * here.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class EpicrisisRes : EpicrisisReq
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public string User { get; set; }
        public string Doctor { get; set; }
    }
}
