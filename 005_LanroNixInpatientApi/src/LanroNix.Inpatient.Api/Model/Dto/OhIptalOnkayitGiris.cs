using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OhIptalOnkayitGiris
{
    /// <summary>
    /// Hareketin uygulama, apple, notdoz vb.
    /// </summary>
    public OrderUygulamaHareketTuru HareketTuru { get; set; }

    /// <summary>
    /// Order Apply barkod no.
    /// </summary>
    public decimal OnkayitSirano { get; set; }
    /// <summary>
    /// Non-nullable DateTime, so an unset Tarih holds DateTime.MinValue rather than null.
    /// </summary>
    public DateTime Tarih { get; set; }
}
