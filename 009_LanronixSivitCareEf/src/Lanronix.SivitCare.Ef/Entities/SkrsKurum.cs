/*
 * Holds one SkrsKurum record: an int Id, a name and type, the province and district both as
 * nullable codes and as text, a nullable BagliKurumKodu, and date and ordering columns. Each code
 * and its text are separate properties, so nothing here keeps them in step.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class SkrsKurum : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }

    public int? Aktif { get; set; }

    public string Ad { get; set; }

    public string Tip { get; set; }

    public int? IlKod { get; set; }

    public int? IlceKod { get; set; }

    public string KurumIl { get; set; }

    public string KurumIlce { get; set; }

    public int? KurumTurKod { get; set; }

    public string KurumTurAd { get; set; }

    public string BasamakSeviye { get; set; }

    public int? BagliKurumKodu { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GosterimSirasi { get; set; }

    public DateTime? OlusturmaTarihi { get; set; }

    public DateTime? PasifeAlinmaTarihi { get; set; }

    public int? GuncellemeSirasi { get; set; }
    public SkrsKurum() { }
}
