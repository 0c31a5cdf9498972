/*
 * Plain entity recording a device linked to a pre-registration, with an optional protocol number,
 * the time it was added and a nullable Deleted marker.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Hastaya bağlanan cihaz.</summary>
public class ConnectedDevice : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public int? ProtocolNo { get; set; }
    public DateTime EklenenZaman { get; set; }
    public int? Deleted { get; set; }
    public int Id { get; set; }
}
