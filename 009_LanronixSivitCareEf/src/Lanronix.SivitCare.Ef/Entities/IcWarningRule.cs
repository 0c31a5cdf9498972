/*
 * Maps IC_WARNING_RULE rows onto this class. It has no deletion or transaction columns, so rows
 * carry only ProtokolNo, a RuleType, the Kural text and the two nullable int columns Aktif and
 * Siralama.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Uyarı Kuralları
/// </summary>
[Table("IC_WARNING_RULE")]
public class IcWarningRule : RaldezaEntity, IRaldezaIntId
{
    [Column("PROTOKOL_NO"), Display(Name = "")]
    public int ProtokolNo { get; set; }

    [Column("KURAL_TIPI"), Display(Name = "")]
    public RuleType KuralTipi { get; set; }

    [Column("KURAL"), Display(Name = "")]
    public string Kural { get; set; }

    /// <summary>
    /// Aktif is int?, so a filter on Aktif == 1 skips rows where AKTIF is NULL.
    /// </summary>
    [Column("AKTIF"), Display(Name = "")]
    public int? Aktif { get; set; }

    [Column("SIRALAMA"), Display(Name = "")]
    public int? Siralama { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
