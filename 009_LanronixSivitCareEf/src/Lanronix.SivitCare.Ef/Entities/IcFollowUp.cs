/*
 * Holds one record in which every field except Id is nullable, with two parallel groups of
 * session, user and date fields.
 */
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public partial class IcFollowUp : LanroNix.EntityFrameworkCore.Abstractions.RaldezaEntity, IRaldezaIntId
{
    public int? KimlikNo { get; set; }
    public int? OnkayitId { get; set; }
    /// <summary>
    /// The Giris and Cikis groups each hold an OturumKodu, an IslemYapan and a date, so one group
    /// can be filled while the other stays null.
    /// </summary>
    public int? GirisOturumKodu { get; set; }
    public int? GirisIslemYapan { get; set; }
    public DateTime? GirisTarihi { get; set; }
    public int? CikisOturumKodu { get; set; }
    public int? CikisIslemYapan { get; set; }
    public DateTime? CikisTarihi { get; set; }
    public int? Derece { get; set; }
    public int? MortaliteDegeri { get; set; }
    public int? OdaNo { get; set; }
    /// <summary>
    /// Palyatif is a string, unlike the int fields around it.
    /// </summary>
    public string Palyatif { get; set; }

    public int Id { get; set; }
}
