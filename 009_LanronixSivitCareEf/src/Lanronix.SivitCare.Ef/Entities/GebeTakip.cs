/*
 * Entity keyed by int Id with a required KimlikId and nullable OnkayitId and Goster ints.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class GebeTakip : RaldezaEntity, IRaldezaIntId
{
    public int? OnkayitId { get; set; }
    public int KimlikId { get; set; }
    public int? Goster { get; set; }
    public int Id { get; set; }
}
