/*
 * Reports, for one pre-registration, the status flags of the nurse observation and Glasgow scale.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class AmbulanceSubmissionValidationRes
    {
        public bool NurseObservationStatus { get; set; }
        public bool GlasgowScaleStatus { get; set; }
        public int PreRegisterId { get; set; }
    }
}
