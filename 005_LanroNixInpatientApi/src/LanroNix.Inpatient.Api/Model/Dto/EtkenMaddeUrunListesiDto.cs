/*
 * One product row in an active-ingredient list, with its service stock movement id, stock tracking
 * id and a nullable stock amount.
 */
namespace LanroNix.Inpatient.Api.Model.Dto;

public class EtkenMaddeUrunListesiDto
{
    public int ServisStokGirisCikisId { get; set; }
    public int StokTakipId { get; set; }
    public int UrunId { get; set; }
    public string UrunAdi{ get; set; }
    public string EtkenMadde { get; set; }
    public float? Stok { get; set; }
}
