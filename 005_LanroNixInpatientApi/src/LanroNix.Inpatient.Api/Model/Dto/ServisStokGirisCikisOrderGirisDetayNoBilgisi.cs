/*
 * Holds an entry detail number together with its Miktar value.
 */
namespace LanroNix.Inpatient.Api.Model.Dto;

public class ServisStokGirisCikisOrderGirisDetayNoBilgisi
{
    public decimal? GirisDetayNo { get; set; }
    public float? Miktar { get; set; }
}
