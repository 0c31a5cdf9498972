using LanroNix.Inpatient.Api.Model.Dto.Question.Base;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto;

/// <summary>
/// Basit bir tedavi pre dto da ki antibiyotik alanına ait DTO sunucu gönderildiğinde.
/// </summary>
public class AntibioticTreatment : OBaseQuestion
{
    /// <summary>
    /// Basit bir tedavi pre dto da ki antibiyotik alanına ait DTO sunucu gönderildiğinde.
    /// </summary>
    public decimal Id { get; set; }

    /// <summary>
    /// Non-nullable, so when never assigned it holds the enum's zero member, not null.
    /// </summary>
    public AntibiyotikTedaviTuru AntibioticTreatmentType { get; set; }
}
