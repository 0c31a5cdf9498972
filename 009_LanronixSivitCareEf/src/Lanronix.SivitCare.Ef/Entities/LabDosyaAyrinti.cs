/*
 * Maps LAB_DOSYA_AYRINTI rows onto this class. Every column except Id is nullable, and Sonuc, Onay
 * and TekrarCalis are stored as strings.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Lab ayrıntı dosyası sonceki Adı: AKTIVITE_AYRINTI
/// </summary>
[Table("LAB_DOSYA_AYRINTI")]
public class LabDosyaAyrinti : RaldezaEntity, IRaldezaIntId
{
    [Column("YAT_POL"), Display(Name = "")]
    public string YatPol { get; set; }

    [Column("PROTOKOL_NO"), Display(Name = "")]
    public int? ProtokolNo { get; set; }

    [Column("TETKIK_KODU"), Display(Name = "")]
    public int? TetkikKodu { get; set; }

    [Column("SONUC"), Display(Name = "")]
    public string Sonuc { get; set; }

    [Column("DURUMU"), Display(Name = "")]
    public int? Durumu { get; set; }

    [Column("CIHAZ_KODU"), Display(Name = "")]
    public int? CihazKodu { get; set; }

    [Column("YUKLENEN_ID"), Display(Name = "")]
    public int? YuklenenId { get; set; }

    [Column("ONAY"), Display(Name = "")]
    public string Onay { get; set; }

    /// <summary>
    /// Siralama is short?, which holds -32,768 to 32,767; assigning an int needs an explicit cast,
    /// and a larger value then wraps or throws depending on the checked context.
    /// </summary>
    [Column("SIRALAMA"), Display(Name = "")]
    public short? Siralama { get; set; }

    /// <summary>
    /// BarkodNo is int? here but a string in IlacAlerji, so comparing the two needs a conversion.
    /// </summary>
    [Column("BARKOD_NO"), Display(Name = "")]
    public int? BarkodNo { get; set; }

    [Column("TEKRAR_CALIS"), Display(Name = "")]
    public string TekrarCalis { get; set; }

    /// <summary>
    /// OnayTarihi, CalismaTarihi and SonucTarihi are independent DateTime? columns, and no order
    /// among them is enforced here.
    /// </summary>
    [Column("ONAY_TARIHI"), Display(Name = "")]
    public DateTime? OnayTarihi { get; set; }

    [Column("CALISMA_TARIHI"), Display(Name = "")]
    public DateTime? CalismaTarihi { get; set; }

    [Column("SONUC_TARIHI"), Display(Name = "")]
    public DateTime? SonucTarihi { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
