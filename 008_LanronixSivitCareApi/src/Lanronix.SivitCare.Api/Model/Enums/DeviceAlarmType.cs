/*
 * Three kinds numbered 0 to 2; Patient is 0 and the default.
 */
namespace Lanronix.SivitCare.Api.Model.Enums
{
  public enum DeviceAlarmType
  {
    Patient,
    Technical,
    Decrease
  }
}
