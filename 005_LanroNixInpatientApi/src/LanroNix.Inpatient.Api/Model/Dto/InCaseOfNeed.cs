using LanroNix.Inpatient.Api.Model.Dto.Question.Base;

namespace LanroNix.Inpatient.Api.Model.Dto;

/// <summary>
/// Lüzumu halinde ürünü id'sini tutar.
/// Orderdan dönen boolean değer kullanıcıya sorulacak mı? onu karşılar.
/// </summary>
public class InCaseOfNeed : OBaseQuestion
{
    /// <summary>
    /// Decimal and non-nullable, so an unset Id stays 0.
    /// </summary>
    public decimal Id { get; set; }
}
