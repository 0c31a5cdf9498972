/*
 * Maps KULLANICI rows onto this class. Apart from Id, every column is nullable or a string, and
 * Turu holds a nullable UserType enum.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Kullanıcı
/// </summary>
[Table("KULLANICI")]
public class Kullanici : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Kullanıcı adı Soyad
    /// </summary>
    [Column("ADSOYAD"), Display(Name = "")]
    public string AdSoyad { get; set; }

    [Column("GIRIS_AD"), Display(Name = "")]
    public string GirisAd { get; set; }

    [Column("GIRIS_SIFRE"), Display(Name = "")]
    public string GirisSifre { get; set; }

    [Column("GIRIS_SIFRE2"), Display(Name = "")]
    public string GirisSifre2 { get; set; }

    [Column("EMAIL"), Display(Name = "")]
    public string Email { get; set; }

    /// <summary>
    /// Goster is int?, so a filter such as Goster == 1 leaves out rows where GOSTER is NULL, not
    /// only rows holding other numbers.
    /// </summary>
    [Column("GOSTER"), Display(Name = "")]
    public int? Goster { get; set; }

    [Column("SABIT_KURUM_ID"), Display(Name = "")]
    public int? SabitKurumId { get; set; }

    [Column("TC_KIMLIK_NO"), Display(Name = "")]
    public string TcKimlikNo { get; set; }

    [Column("YOGUN_BAKIM_TAKIP"), Display(Name = "")]
    public string YogunBakimTakip { get; set; }

    /// <summary>
    /// Under EF Core's default convention, the nullable UserType is stored as its underlying
    /// integer; a stored number with no matching enum member still reads back, as an unnamed
    /// UserType value.
    /// </summary>
    [Column("TURU"), Display(Name = "")]
    public UserType? Turu { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
