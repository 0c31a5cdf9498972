/*
 * Entity for a furosemide record, mapped by FurosemideMap to FUROSEMIDE with ONKAYIT_ID,
 * EKLENE_TARIH and DELETED columns.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Furosemid uygulaması.</summary>
public class Furosemide : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public DateTime EkleneTarih { get; set; }
    public int? Deleted { get; set; }
    public int Id { get; set; }
}
