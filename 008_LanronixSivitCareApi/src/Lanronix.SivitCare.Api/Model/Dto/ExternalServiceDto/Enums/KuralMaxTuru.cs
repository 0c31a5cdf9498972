/*
 * Five values numbered 0 to 4; Dakika is 4 here but 2 in KuralDoktorMaxTuru, so the two enums
 * can't be cast into each other by number, though Gun is 1 in both.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum KuralMaxTuru
  {
    Belirtilmemis,
    Gun,
    Dosya,
    OmurBoyu,
    Dakika,
  }
}
