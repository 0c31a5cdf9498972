/*
 * Maps KIMLIK_OZEL rows onto this class: a byte[] column, plus nullable decimal and DateTime
 * columns recorded beside it.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("KIMLIK_OZEL")]
public class KimlikOzel : RaldezaEntity, IRaldezaIntId
{
    /// <summary>
    /// Loading a KimlikOzel entity reads the whole HASTA_FOTO byte array; queries that need only
    /// the other columns can project them with Select to avoid transferring it.
    /// </summary>
    [Column("HASTA_FOTO"), Display(Name = "")]
    public byte[] HastaFoto { get; set; }

    [Column("HASTAFOTO_KAYITEDEN"), Display(Name = "")]
    public decimal? HastafotoKayiteden { get; set; }

    [Column("HASTAFOTO_KAYITTARIHI"), Display(Name = "")]
    public DateTime? HastafotoKayittarihi { get; set; }

    [Column("HASTAFOTO_DEGISTIREN"), Display(Name = "")]
    public decimal? HastafotoDegistiren { get; set; }

    [Column("HASTAFOTO_DEGISTIRMETARIHI"), Display(Name = "")]
    public DateTime? HastafotoDegistirmetarihi { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
