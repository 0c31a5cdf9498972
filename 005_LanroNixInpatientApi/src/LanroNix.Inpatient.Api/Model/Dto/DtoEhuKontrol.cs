/*
 * Holds the data for an EHU check on one order line: pre-record, protocol, prescription detail and
 * product keys, the antibiotic flags and warning days, and the antibiotic approval and treatment
 * kinds. Most keys are nullable, so callers must handle missing values.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using OrderType = LanroNix.Inpatient.Ef.Entities.Enums.OrderType;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class DtoEhuKontrol
{
    public int? OnkayitSiraNo { get; set; }
    public decimal? ProtokolNo { get; set; }
    public bool ProfilaksiUygulanabilir { get; set; }
    public int? ReceteAyrintiId { get; set; }
    public decimal? UrunId { get; set; }
    public decimal? AntibiyotikUyariGun { get; set; }
    public bool AntibiyotikIlac { get; set; }
    public OrderType? OrderTuru { get; set; }
    public AntibiyotikTedaviOnayTuru? AntibiyotikTedaviOnayTuru { get; set; }
    public string UrunAdi { get; set; }
    public int? SonAyrintiNo { get; set; }
    public AntibiyotikTedaviTuru? AntibiyotikTedaviTuru { get; set; }
}
