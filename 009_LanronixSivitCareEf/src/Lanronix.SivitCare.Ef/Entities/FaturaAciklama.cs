/*
 * Entity deriving RaldezaEntity without IRaldezaIntId or an Id property, so EF Core's naming
 * conventions find no key for it.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class FaturaAciklama : RaldezaEntity
{
    public int UstNoId { get; set; }
    public string Kodu { get; set; }
    public string Aciklama { get; set; }
    public int? Aktif { get; set; }
    public int? Siralama { get; set; }
    public int? HastanePasif { get; set; }
    public string  AlanAciklama { get; set; }
}
