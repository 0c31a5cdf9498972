/*
 * Entity for a patient acceptance from device integration; HdsRcpMap stores KabulDurumu as text of
 * at most 50 characters in HDS_RCP.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Cihaz entegrasyonunda hasta kabulü.</summary>
public class HdsRcp : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public string KabulDurumu { get; set; }
    public DateTime EkleneTarih { get; set; }
    public int Id { get; set; }
}
