/*
 * Reply from order stock processing: the loaded sequence number and whether stock was processed.
 */
using LanroNix.Inpatient.Api.Model.Dto.Base;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderStokIslemeCevap : OrderBaseResponseDto
{
    public int YuklenenSirano { get; set; }
    public bool StokIslendi { get; set; }
}
