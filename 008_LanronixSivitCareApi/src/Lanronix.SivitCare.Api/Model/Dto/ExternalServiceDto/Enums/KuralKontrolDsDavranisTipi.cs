/*
 * Three values numbered 0 to 2; IslemYapma, the first, is what default yields.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum KuralKontrolDsDavranisTipi
  {
    IslemYapma,
    PuanVer,
    PuanVerme,
  }
}
