/*
 * Entity for a test request in TAHLIL_BILGI, keyed by Id and tied by KimlikNo and OnkayitId to the
 * patient and stay.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Tahlil istemi (aşı bildirimi, bulaşıcı hastalık kontrolü).</summary>
public class TahlilBilgi : RaldezaEntity, IRaldezaIntId
{
    public int KimlikNo { get; set; }
    public int OnkayitId { get; set; }
    public int? YuklenenProtokol { get; set; }
    /// <summary>
    /// Single-character code or null, stored in CINS.
    /// </summary>
    public char? Cins { get; set; }
    public int? Goster { get; set; }
    public int? Asi { get; set; }
    public string AsiAciklama { get; set; }
    public string TaniKodu { get; set; }
    public int Id { get; set; }
}
