/*
 * One application time as text, with its sequence number.
 */
namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderUygulamaSaatleri
{
    public string Saat { get; set; }
    public int Sira { get; set; }
}
