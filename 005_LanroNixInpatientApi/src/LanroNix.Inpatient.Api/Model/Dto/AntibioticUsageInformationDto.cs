
namespace LanroNix.Inpatient.Api.Model.Dto;

/// <summary>
/// Antibiyotik kullanım bilgilendirme dto sunu.
/// </summary>
public class AntibioticUsageInformationDto
{
    /// <summary>
    /// Ürün adı.
    /// </summary>
    public string ProductName { get; set; }

    /// <summary>
    /// Son 30 gün ki kaç gün kullanıldığını belirtir.
    /// </summary>
    public int HowManyDays { get; set; }

    /// <summary>
    /// İlk kaydın oluşturulduğu tarih. <see cref="OrderTypeContainer"/>
    /// </summary>
    public DateTime? FirstRecordDate { get; set; }

    /// <summary>
    /// Son kaydın oluşturulduğu tarih <see cref="OrderTypeContainer"/>
    /// </summary>
    public DateTime? LastRecordDate { get; set; }
}
