namespace Lanronix.SivitCare.Api.Model.Enums
{
  /// <summary>
  /// TANIMLAR.GRUP: kuruma özel (SABIT_KURUM_ID ile süzülen) tanım grupları.
  /// </summary>
  public enum TanimGruplari
  {
    ACILI = 43,
    ACILIALACAK = 44
  }
}
