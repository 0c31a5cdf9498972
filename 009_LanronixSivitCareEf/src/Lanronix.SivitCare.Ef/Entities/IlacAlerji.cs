/*
 * Maps ILAC_ALERJI rows onto this class. It is the only entity in this set that implements
 * IRaldezaIntId without deriving from RaldezaEntity, and the only one in which every Display
 * attribute carries a non-empty name.
 */
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("ILAC_ALERJI")]
public class IlacAlerji : IRaldezaIntId
{
    [Column("ID"), Display(Name = "Id")]
    public int Id { get; set; }

    [Column("ISLEM_TARIHI"), Display(Name = "İşlem Tarihi")]
    public DateTime? IslemTarihi { get; set; }

    /// <summary>
    /// BarkodNo is a string here but an int? in LabDosyaAyrinti, so joining the two needs an
    /// explicit conversion.
    /// </summary>
    [Column("BARKOD_NO"), Display(Name = "Barkod No")]
    public string BarkodNo { get; set; }

    [Column("KIMLIK_NO"), Display(Name = "Kimlik No")]
    public int? KimlikNo { get; set; }

    [Column("DOKTOR"), Display(Name = "Doktor")]
    public int? Doktor { get; set; }

    [Column("ACIKLAMA"), Display(Name = "Açıklama")]
    public string Aciklama { get; set; }

    [Column("BELIRTILER"), Display(Name = "Belirtiler")]
    public int? Belirtiler { get; set; }

    [Column("ISLEM_YAPAN"), Display(Name = "İşlem Yapan")]
    public int? IslemYapan { get; set; }

    [Column("OTURUM_KODU"), Display(Name = "Oturum Kodu")]
    public int? OturumKodu { get; set; }
}
