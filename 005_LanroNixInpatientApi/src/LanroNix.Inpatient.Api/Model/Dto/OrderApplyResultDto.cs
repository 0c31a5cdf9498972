using LanroNix.Inpatient.Api.Model.Dto.Base;
using LanroNix.Inpatient.Api.Model.Dto.Question;

namespace LanroNix.Inpatient.Api.Model.Dto;

/// <summary>
/// Order Hasta uygulaması da orderların gönderiminde kullanılan type'tır.
/// </summary>
public class OrderApplyResultDto : OrderBaseResponseDto
{
    /// <summary>
    /// Both lists start empty so callers can append without a null check; setters can still assign
    /// null.
    /// </summary>
    public OrderApplyResultDto()
    {
        InteractedDrugs = new List<Interactions>();
        WareHouses = new List<WareHouse>();
    }

    public bool AddaDelayNote { get; set; }

    public List<Interactions> InteractedDrugs { get; set; } //Etkileşimli ilaçlar

    /// <summary>
    /// 6 sorgusu
    /// </summary>
    public List<WareHouse> WareHouses { get; set; }
}
