/*
 * Entity for device graph values, stored by GraphValuesMap in GRAPH_VALUES; unlike Lab or
 * Vasopressor, it carries no Deleted column.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>Cihazdan alınan grafik değerleri.</summary>
public class GraphValues : RaldezaEntity, IRaldezaIntId
{
    public int OnkayitId { get; set; }
    public DateTime EklenmeTarihi { get; set; }
    public int Id { get; set; }
}
