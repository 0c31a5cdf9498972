/*
 * Fifteen states numbered 0 to 14, each tagged with a LocalizerAttribute key. The key's suffix is
 * the value plus one: FileLocked is 0 with DKIMSG-1, and Transfer is 14 with DKIMSG-15.
 */
using Lanronix.SivitCare.Ef.Entities.Attribute;

namespace Lanronix.SivitCare.Api.Model.Enums
{
  public enum FileControlOperation
  {
    [LocalizerAttribute("DKIMSG-1")] FileLocked,
    [LocalizerAttribute("DKIMSG-2")] InpatientFileOpened,
    [LocalizerAttribute("DKIMSG-3")] AfterHoursControl,
    [LocalizerAttribute("DKIMSG-4")] ConsultationPending,
    [LocalizerAttribute("DKIMSG-5")] HospitalizationFileAvailable,
    [LocalizerAttribute("DKIMSG-6")] Discharged,
    [LocalizerAttribute("DKIMSG-7")] InvoicePrinted,
    [LocalizerAttribute("DKIMSG-8")] Promissory,
    [LocalizerAttribute("DKIMSG-9")] FileNotAccepted,
    [LocalizerAttribute("DKIMSG-10")] Completed,
    [LocalizerAttribute("DKIMSG-11")] OngoingTreatment,
    [LocalizerAttribute("DKIMSG-12")] InvoiceSentMedula,
    [LocalizerAttribute("DKIMSG-13")] TigSent,
    [LocalizerAttribute("DKIMSG-14")] Referred,
    /// <summary>
    /// Inserting a member above this line shifts every later value but not its key, so value and
    /// key suffix would no longer differ by one.
    /// </summary>
    [LocalizerAttribute("DKIMSG-15")] Transfer

  }
}
