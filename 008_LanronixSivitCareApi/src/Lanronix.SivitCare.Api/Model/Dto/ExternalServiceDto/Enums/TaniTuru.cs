/*
 * Three values numbered 0 to 2; NormalTani is 0 and the default.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum TaniTuru
  {
    NormalTani,
    OlumTanisi,
    SevkTanisi,
  }
}
