namespace Lanronix.SivitCare.Api.Model.Enums
{
  /// <summary>
  /// AKTIF sütunu değerleri.
  /// </summary>
  public enum AktifEnum
  {
    PASIF = 0,
    AKTIF = 1
  }
}
