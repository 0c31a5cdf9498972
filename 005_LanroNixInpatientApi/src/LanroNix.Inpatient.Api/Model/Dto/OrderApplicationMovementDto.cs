/*
 * Records a movement of a given kind against one order application detail, with a description.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderApplicationMovementDto
{
    public OrderUygulamaHareketTuru HareketTuru { get; set; }
    public int OrderUygulamaAyrintiSirano { get; set; }
    public string Aciklama { get; set; }
}
