/*
 * Input for saving a movement on a pre-record: the movement kind, pre-record sequence number, date
 * and description.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OhKaydetOnkayitGiris
{
    public OrderUygulamaHareketTuru HareketTuru { get; set; }
    public decimal OnkayitSirano { get; set; }
    public DateTime Tarih { get; set; }
    public string Aciklama { get; set; }
}
