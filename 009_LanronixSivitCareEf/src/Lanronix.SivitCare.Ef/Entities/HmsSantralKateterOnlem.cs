/*
 * Records one checklist of 23 nullable int fields for a required OnkayitId on a required Tarih. It
 * also holds a TakiliGeldi string and the user and time beside ITransactionEntity.
 */
using System;

using LanroNix.EntityFrameworkCore.Abstractions;

using Lanronix.SivitCare.Ef.Entities.Interface;

using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class HmsSantralKateterOnlem : RaldezaEntity, IRaldezaIntId, ITransactionEntity
{
    /// <summary>
    /// Tarih is a non-nullable DateTime, so a record saved without setting it carries
    /// DateTime.MinValue.
    /// </summary>
    public DateTime Tarih { get; set; }

    public int OnkayitId { get; set; }

    public int? YapilanIslem { get; set; }

    public int? SkTipi { get; set; }

    public int? SkKullanimAmaci { get; set; }

    public int? SkTakmaSekli { get; set; }

    public int? SkTakanKisi { get; set; }

    public int? SkTakIlkBasarili { get; set; }

    public int? SkBasarisizDegisen { get; set; }

    public int? TakmaOncesiElHijen { get; set; }

    public int? TakmaOncesiCiltAntisepsis { get; set; }

    public int? TakmaOncesiCiltKuruma { get; set; }

    public int? HastaUstuTamKapatma { get; set; }

    /// <summary>
    /// The Takmada and TakmadaYardim groups mirror each other item for item: Eldiven, Onluk, Bone,
    /// Maske, then a SahaSterilKoruma field. Code that reads one set can read the other the same
    /// way.
    /// </summary>
    public int? TakmadaEldiven { get; set; }

    public int? TakmadaOnluk { get; set; }

    public int? TakmadaBone { get; set; }

    public int? TakmadaMaske { get; set; }

    public int? SahaSterilKoruma { get; set; }

    public int? TakmadaYardimEldiven { get; set; }

    public int? TakmadaYardimOnluk { get; set; }

    public int? TakmadaYardimBone { get; set; }

    public int? TakmadaYardimMaske { get; set; }

    public int? YardimciSahaSterilKoruma { get; set; }

    public int? IslemSonrasiPansuman { get; set; }

    public int? Goster { get; set; }

    /// <summary>
    /// TakiliGeldi is a string rather than an int like the checklist fields, so its values are not
    /// limited to a numeric code.
    /// </summary>
    public string TakiliGeldi { get; set; }

    public int Id { get; set; }
    public int TransactionByUser { get; set; }
    public DateTime TransactionDate { get; set; }
}
