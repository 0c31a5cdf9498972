/*
 * Two values: TumDoktorlar is 0 and the default, and AyniDoktor is 1.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum KuralMaxDoktor
  {
    TumDoktorlar,
    AyniDoktor,
  }
}
