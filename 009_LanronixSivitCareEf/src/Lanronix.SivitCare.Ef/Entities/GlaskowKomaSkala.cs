/*
 * Entity keyed by int Id with a required OnkayitId, two parallel triples of nullable int columns
 * prefixed Eriskin and Pediatrik, and three nullable strings.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class GlaskowKomaSkala : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public int OnkayitId { get; set; }
    public int? SkorlamaId { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public DateTime? KayitTarihi { get; set; }
    public int? EriskinPediatrik { get; set; }
    public int? EriskinGozacma { get; set; }
    public int? EriskinVebralY { get; set; }
    public int? EriskinMotorY { get; set; }
    public int? PediatrikGozacma { get; set; }
    public int? PediatrikVebralY { get; set; }
    public int? PediatrikMotorY { get; set; }
    public int? IslemYapan { get; set; }
    public int? OturumKodu { get; set; }
    public string? HayatiTehlike { get; set; }
    public string? Sedasyon { get; set; }
    /// <summary>
    /// This property name contains the non-ASCII letter ı, which C# allows; by convention EF Core
    /// uses the same name for the column.
    /// </summary>
    public string? BeyinOlumDegerlendirmeYapıldı { get; set; }
}
