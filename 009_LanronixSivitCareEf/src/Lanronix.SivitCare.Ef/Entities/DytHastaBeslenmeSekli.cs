/*
 * Entity with two required int columns, RefId and BeslenmeSekli, plus an int Id key.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class DytHastaBeslenmeSekli : RaldezaEntity, IRaldezaIntId
{
    public int RefId { get; set; }
    public int BeslenmeSekli { get; set; }
    public int Id { get; set; }
}
