using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class YatisPoliklinik : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Yatışta bulunan hastanın kimlik numarası.
    /// </summary>
    public int KimlikId { get; set; }

    /// <summary>
    /// Yatışta bulunan hastanın protokol numarası.
    /// </summary>
    public int ProtokolNo { get; set; }

    /// <summary>
    /// Yatışta bulunan hastanın yattığı bölüm.
    /// </summary>
    public string YatPol { get; set; }

    /// <summary>
    /// Yatışta bulunan hastanın yattığı tarih.
    /// </summary>
    public DateTime KayitTarihi { get; set; }

    /// <summary>
    /// Yatışta bulunan hastanın tedavisini gören doktor.
    /// </summary>
    public int? Doktor { get; set; }

    public int? KurumKod { get; set; }

    /// <summary>
    /// DosyaTuru is a plain int? here, while VMuayeneBilgi reads its DosyaTuru property as
    /// PreRegisterFileType.
    /// </summary>
    public int? DosyaTuru { get; set; }

    /// <summary>
    /// GunubirlikYatis is a nullable int, not a bool, and null is distinct from 0.
    /// </summary>
    public int? GunubirlikYatis { get; set; }
    public int Id { get; set; }
    public YatisPoliklinik() { }
}
