/*
 * Query keys for an EHU approval lookup: a drug code and an order service number, both optional.
 */
namespace LanroNix.Inpatient.Api.Model.Dto;

public class DtoEhuOnaySorgu
{
    public int? IlacKodu { get; set; }
    public int? OrderHizmetSiraNo { get; set; }
}
