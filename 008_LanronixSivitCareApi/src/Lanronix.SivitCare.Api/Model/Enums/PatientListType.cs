/*
 * NotAccepted aliases Waiting, so both are 1, and Accepted is 2.
 */
namespace Lanronix.SivitCare.Api.Model.Enums
{
  public enum PatientListType
  {
    All,
    Waiting,
    Accepted,
    /// <summary>
    /// Because this duplicates Waiting's value, turning 1 back into text may yield either name.
    /// </summary>
    NotAccepted = Waiting
  }
}
