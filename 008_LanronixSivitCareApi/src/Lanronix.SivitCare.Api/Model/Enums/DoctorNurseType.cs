/*
 * Doctor is set to 0, and Nurse follows as 1.
 */
namespace Lanronix.SivitCare.Api.Model.Enums
{
  public enum DoctorAndNurseType
  {
    Doctor = 0,
    Nurse
  }
}
