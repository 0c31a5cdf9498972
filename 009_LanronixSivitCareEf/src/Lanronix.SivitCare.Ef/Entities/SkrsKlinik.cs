/*
 * Holds one SkrsKlinik record: an int Id, name strings, and nullable flag, parent, ordering and
 * date columns. Apart from Id and the strings, every column is nullable, so an absent value stays
 * null rather than becoming 0.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class SkrsKlinik : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }

    /// <summary>
    /// Aktif and MhrsAktif are int? rather than bool, so any integer can be stored; this class sets
    /// no range on them.
    /// </summary>
    public int? Aktif { get; set; }

    public string Ad { get; set; }

    public int? MhrsAktif { get; set; }

    public string MhrsAdi { get; set; }

    public int? Yandal { get; set; }

    public int? YesilListe { get; set; }

    public DateTime? MhrsGuncellemeTarihi { get; set; }

    public int? CetvelTipi { get; set; }

    public string CetvelTipiAdi { get; set; }

    public int? ParentKodu { get; set; }

    public string ParentAdi { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GosterimSirasi { get; set; }

    public DateTime? OlusturmaTarihi { get; set; }

    public DateTime? PasifeAlinmaTarihi { get; set; }

    public int? GuncellemeSirasi { get; set; }
    public SkrsKlinik() { }
}
