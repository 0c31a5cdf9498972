using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

/// <summary>
/// Entity of PaketAdi and PaketAciklama strings keyed by int Id; DytRasyonOgunleri reaches it
/// through a navigation.
/// </summary>
public class DytPaketTanimlari : RaldezaEntity, IRaldezaIntId
{
    public string PaketAdi { get; set; }
    public string PaketAciklama { get; set; }
    public int Id { get; set; }
}
