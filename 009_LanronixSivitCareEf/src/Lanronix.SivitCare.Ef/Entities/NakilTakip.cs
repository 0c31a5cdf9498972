/*
 * Maps NAKIL_TAKIP rows onto this class, holding paired nullable int and DateTime columns for the
 * NAKIL_EDEN side and for the NAKIL_EDILEN and NAKIL_KABUL side, beside ProtokolNo and YatPol.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("NAKIL_TAKIP")]
public class NakilTakip : RaldezaEntity, IRaldezaIntId
{
    #region IRaldezaIntId
    /// <summary>
    /// Id carries the only non-empty Display name in this class.
    /// </summary>
    [Column("ID", Order = 0), Display(Name = "Değerlendirme ID")]
    public int Id { get; set; }
    #endregion

    [Column("NAKIL_EDEN_ONKAYIT_ID"), Display(Name = "")]
    public int? NakilEdenOnkayitId { get; set; }

    [Column("NAKIL_EDEN_ID"), Display(Name = "")]
    public int? NakilEdenId { get; set; }

    /// <summary>
    /// NakilEtmeTarihi and NakilKabulTarihi are separate DateTime? columns, so a row can hold one
    /// while the other is still NULL.
    /// </summary>
    [Column("NAKIL_ETME_TARIHI"), Display(Name = "")]
    public DateTime? NakilEtmeTarihi { get; set; }

    [Column("NAKIL_EDILEN_ONKAYIT_ID"), Display(Name = "")]
    public int? NakilEdilenOnkayitId { get; set; }

    [Column("NAKIL_KABUL_EDEN_ID"), Display(Name = "")]
    public int? NakilKabulEdenId { get; set; }

    [Column("NAKIL_KABUL_TARIHI"), Display(Name = "")]
    public DateTime? NakilKabulTarihi { get; set; }

    [Column("PROTOKOL_NO"), Display(Name = "")]
    public int? ProtokolNo { get; set; }

    [Column("YAT_POL"), Display(Name = "")]
    public string YatPol { get; set; }
}
