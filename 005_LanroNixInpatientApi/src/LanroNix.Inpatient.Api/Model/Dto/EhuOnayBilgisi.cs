/*
 * Describes an EHU approval state: whether an approval exists, the last and next approval times,
 * how many hours until approval is needed, and whether it is stopped.
 */
namespace LanroNix.Inpatient.Api.Model.Dto;

public class EhuOnayBilgisi
{
    public bool EhuOnayiMevcut { get; set; }
    public DateTime? SonOnayZamani { get; set; }
    public bool TekrarOnayIsteniyor { get; set; }
    public DateTime? SonrakiSonOnayZamani { get; set; }
    public int? KacSaatSonraOnayGerekli { get; set; }
    public DateTime? DurdurmaTarihi { get; set; }
    public bool OnayDurdurulmus { get; set; }
    public bool TekrarOnay { get; set; }
}
