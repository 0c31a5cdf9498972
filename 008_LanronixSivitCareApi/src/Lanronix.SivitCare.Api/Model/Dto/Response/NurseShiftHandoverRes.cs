/*
 * Extends the handover request with a decimal Id and the TeslimAlanAdi and TeslimEdenAdi display
 * names. It also adds TeslimAlan's nullable id, note and date.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

public class NurseShiftHandoverRes : Request.NurseShiftHandoverReq
{
    public decimal Id { get; set; }
    public string TeslimAlanAdi { get; set; }
    public string TeslimEdenAdi { get; set; }
    public decimal? TeslimAlan { get; set; }
    public string TeslimAlanNot { get; set; }
    public DateTime? TeslimAlmaTarihi { get; set; }
}
