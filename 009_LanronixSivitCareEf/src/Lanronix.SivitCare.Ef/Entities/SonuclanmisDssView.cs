/*
 * Keyless row of the VSONUCLANMIS_DSS view; it has no Id and, unlike the table entities, does not
 * implement IRaldezaIntId.
 */
using LanroNix.EntityFrameworkCore.Abstractions;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Sonuçlanmış klinik karar destek (KKD) paket maddeleri: KKD_ISLEM_KAYIT + KKD_PAKET_DETAY.</summary>
public class SonuclanmisDssView : RaldezaEntity
{
    public int OnKayitId { get; set; }
    public int PaketDetayKodu { get; set; }
    public int? ZorunluPaketDetayKodu { get; set; }
    public int ZorunluMu { get; set; }
    public int? Deger { get; set; }
    public string Aciklama { get; set; }
    public string DetayAciklama { get; set; }
}
