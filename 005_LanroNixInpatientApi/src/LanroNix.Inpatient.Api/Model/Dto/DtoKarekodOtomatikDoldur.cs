/*
 * Carries a QR-code list for automatic filling, with an operation flag and a flag saying whether
 * QR codes are required.
 */
using System.Runtime.Serialization;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class DtoKarekodOtomatikDoldur : RaldezaDto
{
    [DataMember]
    public List<QrCode> KarekodListesi { get; set; }

    [DataMember]
    public bool Islem { get; set; }

    [DataMember]
    public bool KarekodZorunlu { get; set; }

    public DtoKarekodOtomatikDoldur()
    {
        // The list starts empty, so callers can add codes without a null check.
        KarekodListesi = new List<QrCode>();
    }
}
