/*
 * Holds columns shared by the classes derived from it, IslemBilgiAbstractInt and, through it,
 * IslemBilgileri. Because it is abstract and has no Table attribute, it names no table itself; its
 * Column attributes set the column names wherever a subclass is mapped.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

public abstract class IslemBilgiAbstract : RaldezaEntity, IRaldezaIntId
{
    [Column("UST_ID"), Display(Name = "")]
    public int UstId { get; set; }

    [Column("TURU"), Display(Name = "")]
    public int Turu { get; set; }

    [Column("ACIKLAMA"), Display(Name = "")]
    public string Aciklama { get; set; }

    [Column("ACIKLAMA_1"), Display(Name = "")]
    public string Aciklama1 { get; set; }

    [Column("ACIKLAMA_2"), Display(Name = "")]
    public string Aciklama2 { get; set; }

    [Column("ACIKLAMA_3"), Display(Name = "")]
    public string Aciklama3 { get; set; }

    [Column("ACIKLAMA_4"), Display(Name = "")]
    public string Aciklama4 { get; set; }

    /// <summary>
    /// Entity Id
    /// </summary>
    [Column("ID", Order = 0), Display(Name = "")]
    public int Id { get; set; }
}
