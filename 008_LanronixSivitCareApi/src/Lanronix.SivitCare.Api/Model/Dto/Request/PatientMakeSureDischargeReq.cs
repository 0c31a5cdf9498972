/*
 * Sets a discharge status for one registration at a given date. Unlike most requests here, it does
 * not extend RaldezaDto.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientMakeSureDischargeReq
    {
        public int PreRegisterId { get; set; }
        public DateTime Date { get; set; }
        public DischargeStatus PreprationStatus { get; set; }
    }
}
