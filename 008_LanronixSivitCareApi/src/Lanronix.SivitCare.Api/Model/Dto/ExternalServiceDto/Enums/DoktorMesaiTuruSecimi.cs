/*
 * Three choices numbered 0 to 2, with Secilmedi as 0, so a default-initialized value lands on it.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.ExternalServiceDto.Enums
{
  public enum DoktorMesaiTuruSecimi
  {
    Secilmedi,
    MesaiIci,
    MesaiDisi
  }
}
