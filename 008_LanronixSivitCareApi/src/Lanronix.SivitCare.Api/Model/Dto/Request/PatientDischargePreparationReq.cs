/*
 * Discharge preparation for a pre-registration with a date and status; it has the same fields as
 * PatientDischargeReq.
 */
using System;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class PatientDischargePreparationReq
{
    public int PreRegisterId { get; set; }
    public DateTime Date { get; set; }
    public DischargeStatus DischargeStatus { get; set; }
}
