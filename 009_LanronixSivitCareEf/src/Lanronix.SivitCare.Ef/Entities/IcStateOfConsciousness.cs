/*
 * Maps IC_STATE_OF_CONSCIOUSNESS rows onto this class, with Durumu held as a non-nullable
 * StateOfConsciousnessType enum. Like IcScore, it records ISLEM_TARIHI and ISLEM_YAPAN instead of
 * TRANSACTION_ columns, but here IslemTarihi is nullable while IslemYapan and OturumKodu are not.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Bilinç Durumları
/// </summary>
[Table("IC_STATE_OF_CONSCIOUSNESS")]
public class IcStateOfConsciousness : RaldezaEntity, IRaldezaIntId, IDeletedEntity
{
    [Column("YAT_POL"), Display(Name = "")]
    public string YatPol { get; set; }

    [Column("PROTOKOL_NO"), Display(Name = "")]
    public int ProtokolNo { get; set; }

    /// <summary>
    /// Because Durumu is non-nullable, a new entity that never sets it saves the enum's zero value,
    /// and reading a NULL from DURUMU fails.
    /// </summary>
    [Column("DURUMU"), Display(Name = "")]
    public StateOfConsciousnessType Durumu { get; set; }

    [Column("ACIKLAMA"), Display(Name = "")]
    public string Aciklama { get; set; }

    [Column("ISLEM_TARIHI"), Display(Name = "")]
    public DateTime? IslemTarihi { get; set; }

    [Column("ISLEM_YAPAN"), Display(Name = "")]
    public int IslemYapan { get; set; }

    [Column("OTURUM_KODU"), Display(Name = "")]
    public int OturumKodu { get; set; }

    [Column("DELETED"), Display(Name = "")]
    public int? Deleted { get; set; }

    [Column("DELETE_DATE"), Display(Name = "")]
    public DateTime? DeleteDate { get; set; }

    #region IRaldezaIntId
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
    #endregion
}
