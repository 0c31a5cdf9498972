/*
 * Entity for a named text template tied to DoktorId, with audit fields and the deletion fields
 * SilmeTarihi and Silindi.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbProgressSablon: RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public int DoktorId { get; set; }
    public string SablonAdi { get; set; }
    public string SablonIcerik { get; set; }
    public DateTime? IslemTarihi { get; set; }
    public int? IslemYapan { get; set; }
    public int? OturumKodu { get; set; }
    public DateTime? SilmeTarihi { get; set; }
    /// <summary>
    /// Silindi is a nullable int rather than a bool, so it has three distinguishable states: null,
    /// zero and any other number.
    /// </summary>
    public int? Silindi { get; set; }
}
