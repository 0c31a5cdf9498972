/*
 * Five values numbered 0 to 4 in order; IslemYapma is 0 and the default, and reordering members
 * changes the integer behind every later name.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum KuralKontrolDavranisTipi
  {
    IslemYapma,
    MesajVer,
    Engelle,
    FaturaDisiYap,
    SoruSor,
  }
}
