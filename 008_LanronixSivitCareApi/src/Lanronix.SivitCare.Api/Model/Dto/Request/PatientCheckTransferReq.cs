/*
 * Transfer target for a pre-registration, giving the date, department, sub-department, doctor and
 * the IsOrderTransfer flag; it has no base class.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

public class PatientCheckTransferReq
{
    public int PreRegisterId { get; set; }
    public DateTime Date { get; set; }
    public int DepartmentId { get; set; }
    public int SubDepartmentId { get; set; }
    public int DoctorId { get; set; }
    public bool IsOrderTransfer { get; set; }
}
