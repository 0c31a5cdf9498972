/*
 * Eleven values numbered 0 to 10 in declaration order, so BUT is 0 and the default, and
 * BUTUniversite is 10.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum MuadilFiyatTuru
  {
    BUT,
    SUT,
    UcretliHasta,
    TTB,
    OzelSigorta1,
    OzelSigorta2,
    OzelSigorta3,
    OzelSigorta4,
    SaglikTurizmi,
    BUTDevlet,
    BUTUniversite,
  }
}
