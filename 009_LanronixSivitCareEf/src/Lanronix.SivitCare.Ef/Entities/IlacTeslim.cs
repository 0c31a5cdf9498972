/*
 * Maps ILAC_TESLIM rows onto this class; every column except Id is nullable.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("ILAC_TESLIM")]
public class IlacTeslim : RaldezaEntity, IRaldezaIntId
{
    [Column("ONKAYIT_ID"), Display(Name = "")]
    public int? OnkayitId { get; set; }

    /// <summary>
    /// TeslimEden is stored as text while TeslimAlan is an int?, so the two cannot be compared, or
    /// joined against the same int column, without a conversion.
    /// </summary>
    [Column("TESLIM_EDEN"), Display(Name = "")]
    public string TeslimEden { get; set; }

    [Column("TESLIM_TARIHI"), Display(Name = "")]
    public DateTime? TeslimTarihi { get; set; }

    [Column("TESLIM_ALAN"), Display(Name = "")]
    public int? TeslimAlan { get; set; }

    [Column("RECETE_NO"), Display(Name = "")]
    public int? ReceteNo { get; set; }

    /// <summary>
    /// Entity Id
    /// </summary>
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
}
