/*
 * Maps KIMLIK_BILGI rows onto this class, one Column attribute per property. Id is the only
 * non-nullable value type; every other value-typed column is nullable and the rest are strings, so
 * EF Core reads any mix of NULLs without failing.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("KIMLIK_BILGI")]
public class KimlikBilgi : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// TckimlikNo is text while AnneTckimlikNo is a long?, so matching one against the other needs
    /// a conversion, and any leading zeros kept in the string would be lost in the long.
    /// </summary>
    [Column("TCKIMLIK_NO"), Display(Name = "")]
    public string TckimlikNo { get; set; }

    [Column("HASTA_ADI"), Display(Name = "")]
    public string HastaAdi { get; set; }

    [Column("SOYADI"), Display(Name = "")]
    public string Soyadi { get; set; }

    [Column("BABA_ADI"), Display(Name = "")]
    public string BabaAdi { get; set; }

    [Column("GSICIL_NO"), Display(Name = "")]
    public string GsicilNo { get; set; }

    [Column("DOGUM_YERI"), Display(Name = "")]
    public int? DogumYeri { get; set; }

    [Column("DOGUM_TARIHI"), Display(Name = "")]
    public DateTime? DogumTarihi { get; set; }

    [Column("KAYIT_TARIHI"), Display(Name = "")]
    public DateTime? KayitTarihi { get; set; }

    [Column("GRUP_TIPI"), Display(Name = "")]
    public int? GrupTipi { get; set; }

    [Column("KURUM_KODU"), Display(Name = "")]
    public int? KurumKodu { get; set; }

    [Column("KURUM_IL"), Display(Name = "")]
    public int? KurumIl { get; set; }

    [Column("KURUM_ILCE"), Display(Name = "")]
    public int? KurumIlce { get; set; }

    /// <summary>
    /// The property is Cinsiyet but the column is CINSIYETI; LINQ uses Cinsiyet, while raw SQL must
    /// use CINSIYETI.
    /// </summary>
    [Column("CINSIYETI"), Display(Name = "")]
    public string Cinsiyet { get; set; }

    [Column("SUBE_BOLGE"), Display(Name = "")]
    public int? SubeBolge { get; set; }

    [Column("ANA_ADI"), Display(Name = "")]
    public string AnaAdi { get; set; }

    /// <summary>
    /// ArsivNo is int? while PolArsivNo is decimal?, so the two columns are not directly
    /// interchangeable in comparisons or assignments.
    /// </summary>
    [Column("ARSIV_NO"), Display(Name = "")]
    public int? ArsivNo { get; set; }

    [Column("MDOGUM_YERI"), Display(Name = "")]
    public string MdogumYeri { get; set; }

    [Column("MDOGUM_IL"), Display(Name = "")]
    public string MdogumIl { get; set; }

    [Column("MDOGUM_ILCE"), Display(Name = "")]
    public string MdogumIlce { get; set; }

    [Column("UYRUGU"), Display(Name = "")]
    public string Uyrugu { get; set; }

    [Column("KAN_GRUBU"), Display(Name = "")]
    public int? KanGrubu { get; set; }

    /// <summary>
    /// AnaAdi (ANA_ADI) and AnneAdi (ANNE_ADI) are mapped as separate string columns, so writing
    /// one does not update the other.
    /// </summary>
    [Column("ANNE_ADI"), Display(Name = "")]
    public string AnneAdi { get; set; }

    [Column("POL_ARSIV_NO"), Display(Name = "")]
    public decimal? PolArsivNo { get; set; }

    [Column("ANNE_TCKIMLIK_NO"), Display(Name = "")]
    public long? AnneTckimlikNo { get; set; }

    [Column("IRK"), Display(Name = "")]
    public string Irk { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
