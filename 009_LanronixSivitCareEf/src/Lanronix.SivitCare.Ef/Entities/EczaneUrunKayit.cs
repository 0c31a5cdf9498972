/*
 * Entity whose only column is its int Id key.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class EczaneUrunKayit : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
}
