/*
 * Entity with required RasyonId, Ogun and BeslenmeSekli ints that navigates to DytOgunler and
 * DytPaketTanimlari.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class DytRasyonOgunleri : RaldezaEntity, IRaldezaIntId
{
    public int RasyonId { get; set; }
    public int Ogun { get; set; }
    public int BeslenmeSekli { get; set; }
    public int? Silindi { get; set; }
    public DateTime? SilinmeTarihi { get; set; }
    public int? OturumKodu { get; set; }
    public int Id { get; set; }
    /// <summary>
    /// Both navigations are non-virtual, so proxies can't lazy-load them; they stay null unless a
    /// query includes or otherwise loads them.
    /// </summary>
    public DytOgunler OgunNavigation { get; set; }
    public DytPaketTanimlari BeslenmeSekliNavigation { get; set; }
}
