/*
 * Joins a CihazId and an IzlemId, with an int CihazTuru and a string IzlemCihazKodu, plus optional
 * record, session and action fields.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;
using System;

namespace Lanronix.SivitCare.Ef.Entities;

public class YbCihazIzlem : RaldezaEntity, IRaldezaIntId
{
    public int CihazId { get; set; }

    public int IzlemId { get; set; }

    public int CihazTuru { get; set; }

    public string IzlemCihazKodu { get; set; }

    public DateTime? KayitTarihi { get; set; }

    public int? KayitYapan { get; set; }

    public int? OturumKodu { get; set; }

    public DateTime? IslemTarihi { get; set; }

    public int? IslemYapan { get; set; }

    /// <summary>
    /// Aktif is a non-nullable int, so an unset row holds 0, while the record and action fields
    /// above may be null.
    /// </summary>
    public int Aktif { get; set; }
    public int Id { get; set; }
    public YbCihazIzlem() { }
}
