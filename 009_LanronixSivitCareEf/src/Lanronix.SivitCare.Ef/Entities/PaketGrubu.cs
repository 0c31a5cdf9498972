/*
 * Holds a PaketGrubu row with an Id, an optional Goster value and an optional PaketIsmi.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class PaketGrubu:RaldezaEntity,IRaldezaIntId
{
    public int Id { get; set; }
    public int? Goster { get; set; }
    public string? PaketIsmi { get; set; }
}
