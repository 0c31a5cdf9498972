/*
 * Groups the values needed to insert an order line: product info, prescription, detail, pre-record
 * and product ids, the parent detail number and the record date.
 */
using LanroNix.Inpatient.Api.Model.Dto.Base;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderInsertParam
{
    public OrderUrunBilgi OrderUrunBilgi { get; set; }
    public int ReceteId { get; set; }
    public int ReceteAyrintiId { get; set; }
    public int OnkayitId { get; set; }
    public int? ProtokolNo { get; set; }
    public int UrunId { get; set; }
    public int UstReceteAyrintiNo { get; set; }
    public int? SonAyrintiNo { get; set; }
    public DateTime? KayitTarihi { get; set; }
}
