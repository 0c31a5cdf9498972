/*
 * Screening answers for one registration as four bools, plus doctor, nurse and dietitian notes.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class StrongKidsReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        /// <summary>
        /// Plain bools cannot express an unanswered item, so an omitted answer reads as false.
        /// </summary>
        public bool CurrentStatus { get; set; }
        public bool IsStable { get; set; }
        public bool DoesItGetWorse { get; set; }
        public bool DoesItGetWorseSpeed { get; set; }
        public string DoctorNote { get; set; }
        public string NurseNote { get; set; }
        public string DietitianNote { get; set; }
    }
}
