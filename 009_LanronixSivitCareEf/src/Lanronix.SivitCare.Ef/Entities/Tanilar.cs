/*
 * Entity read from the VTANILAR view, holding only a diagnosis Id and its ONKAYIT_SIRANO link.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Hastanın tanıları.</summary>
public class Tanilar : RaldezaEntity, IRaldezaIntId
{
    public int OnKayitId { get; set; }
    public int Id { get; set; }
}
