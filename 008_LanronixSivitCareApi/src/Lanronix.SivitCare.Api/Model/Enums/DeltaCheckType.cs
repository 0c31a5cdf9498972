/*
 * Weight is 0 and Height is 1, fixed explicitly on an int underlying type.
 */
namespace Lanronix.SivitCare.Api.Model.Enums
{
  public enum DeltaCheckType : int
  {
    Weight = 0,
    Height = 1
  }

}
