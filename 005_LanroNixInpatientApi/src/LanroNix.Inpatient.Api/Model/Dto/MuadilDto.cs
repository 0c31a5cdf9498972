/*
 * An equivalent-product entry with an optional id, start and end dates, sale price and product
 * order.
 */
namespace LanroNix.Inpatient.Api.Model.Dto;

public class MuadilDto
{
    public int? Id { get; set; }
    public DateTime? Baslangic_Tarih { get; set; }
    public DateTime? Bitis_Tarih { get; set; }
    public float? Satis_Fiyati { get; set; }
    public int? UrunSira { get; set; }
}
