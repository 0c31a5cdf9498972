/*
 * Extends CodeNameDto with an optional numeric Id, so a precaution keeps its code and description.
 */
namespace Lanronix.SivitCare.Api.Model.Dto;

public class FallRiskPrecautionDto:CodeNameDto
{
    public int? Id { get; set; }
}
