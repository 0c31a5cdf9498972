/*
 * Maps KURUMLAR rows onto this class, with GrupKodu, KurumKodu and Goster as nullable ints beside
 * the text column KurumAdi.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Kurumlar Bilgileri
/// </summary>
[Table("KURUMLAR")]
public class Kurumlar : RaldezaEntity, IRaldezaIntId
{
    [Column("GRUP_KODU"), Display(Name = "")]
    public int? GrupKodu { get; set; }

    /// <summary>
    /// KurumKodu is a separate column from Id, so looking up a row by one does not match on the
    /// other.
    /// </summary>
    [Column("KURUM_KODU"), Display(Name = "")]
    public int? KurumKodu { get; set; }

    [Column("KURUM_ADI"), Display(Name = "")]
    public string KurumAdi { get; set; }

    [Column("GOSTER"), Display(Name = "")]
    public int? Goster { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
