/*
 * Four values numbered 0 to 3; Hizmettahsilati is 0 and the default.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum VezneIslemTuru
  {
    Hizmettahsilati,
    MuayeneTahsilati,
    SaglikKuruluTahsilati,
    DisProtez
  }
}
