/*
 * Holds one row of six nullable integer sub-scores, a nullable total Skor and audit fields, and
 * ties it to a parent row through the non-nullable UstId. Nothing here computes Skor from the
 * sub-scores.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class BasiYarasiTakipBraden:RaldezaEntity,IRaldezaIntId
{
    public int UstId { get; set; }
    public int? Mobilizasyon { get; set; }
    public int? Aktivite { get; set; }
    public int? DuygusalAlgi { get; set; }
    public int? Beslenme { get; set; }
    public int? VucutTemizligi { get; set; }
    public int? Surtunme { get; set; }
    public int? Skor { get; set; }
    public int? IslemYapan { get; set; }
    public int? OturumKodu { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int Id { get; set; }
}
