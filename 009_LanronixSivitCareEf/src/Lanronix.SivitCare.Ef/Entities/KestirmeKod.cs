/*
 * Maps KESTIRME_KOD rows onto this class, with a non-nullable int TetkikKodu and two string
 * columns.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lanronix.SivitCare.Ef.Entities;

[Table("KESTIRME_KOD")]
public class KestirmeKod : RaldezaEntity, IRaldezaIntId
{
    [Column("ID"), Display(Name = "")]
    public int Id { get; set; }

    [Column("TETKIK_KODU"), Display(Name = "")]
    public int TetkikKodu { get; set; }

    /// <summary>
    /// The property is spelled Kestirmekod while the column is KESTIRMEKOD; LINQ queries must use
    /// the property name.
    /// </summary>
    [Column("KESTIRMEKOD"), Display(Name = "")]
    public string Kestirmekod { get; set; }

    [Column("PAKET_TETKIK"), Display(Name = "")]
    public string PaketTetkik { get; set; }
}
