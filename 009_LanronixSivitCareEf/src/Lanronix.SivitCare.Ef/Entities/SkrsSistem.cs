/*
 * Holds one SkrsSistem record: an int Id, the system name, code, description and table name, and
 * many nullable columns for version, update schedule, record counts and dates. MesajTarih and
 * SistemTarih are strings, unlike the DateTime? columns, so this class does no date parsing for
 * them.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class SkrsSistem : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }

    public int? Aktif { get; set; }

    public string SistemAdi { get; set; }

    public string SistemKodu { get; set; }

    public string Aciklama { get; set; }

    public int? SurumNo { get; set; }

    public string TabloAdi { get; set; }

    public int? Guncelleme { get; set; }

    public DateTime? SonGuncellemeTarihi { get; set; }

    public string MesajTarih { get; set; }

    public string SistemTarih { get; set; }

    /// <summary>
    /// KayitSayisi, BasariliKayit and BasarisizKayit are independent nullable ints. Nothing here
    /// checks that the last two add up to the first.
    /// </summary>
    public int? KayitSayisi { get; set; }

    public int? BasariliKayit { get; set; }

    public int? BasarisizKayit { get; set; }

    public DateTime? SistemGuncellemeTarihi { get; set; }

    public int? SistemGuncellemeSirasi { get; set; }

    public DateTime? TabloGuncellemeTarihi { get; set; }

    public int? GuncellemeGun { get; set; }

    public int? GuncellemeAralik { get; set; }

    public DateTime? VeriGuncellemeTarihi { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GosterimSirasi { get; set; }

    public DateTime? OlusturmaTarihi { get; set; }

    public DateTime? PasifeAlinmaTarihi { get; set; }

    public int? GuncellemeSirasi { get; set; }
    public SkrsSistem() { }
}
