/*
 * Three values numbered 0 to 2; Tumu is 2, not 0, so default gives SadecePoliklinik.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum YatisPoliklinikSinirTipi
  {
    SadecePoliklinik,
    SadeceYatis,
    Tumu
  }
}
