/*
 * Implements IRaldezaIntId with an int Id but, unlike its neighbours, doesn't derive
 * RaldezaEntity.
 */
using LanroNix.Model.Interfaces;

namespace Lanronix.SivitCare.Ef.Entities;

public class FaturaAlanlar : IRaldezaIntId
{
    public int Id { get; set; }
    public string AlanAdi { get; set; }
    public string AlanAciklama { get; set; }
    public int? Aktif { get; set; }
    public DateTime? GuncellemeTarihi { get; set; }
}
