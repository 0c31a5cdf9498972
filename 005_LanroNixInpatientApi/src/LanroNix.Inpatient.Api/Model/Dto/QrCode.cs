/*
 * Holds one QR code's GTIN, serial number, optional expiry date and lot number, plus a flag saying
 * whether it is required.
 */
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class QrCode : RaldezaDto
{
    public string Gtin { get; set; }
    public string SerialNumber { get; set; }
    public DateTime? ExpireDate { get; set; }
    public string LotNumber { get; set; }
    public bool Zorunlu { get; set; }
}
