/*
 * Validates a PatientAdmissionReq. History and Complaint must be present, and each referenced id
 * must exist in the SivitCareContext. A failed lookup gives the not-found message.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using LanroNix.Model.FluentValidator;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;
public class PatientAdmissionValidator : RaldezaBaseValidator<PatientAdmissionReq> {
    public PatientAdmissionValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer)
        : base(context, localizer) {
        RuleFor(f => f.History).NotNull();
        RuleFor(f => f.Complaint).NotNull();
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessageNotFound();
        // RoomId, SubDepartmentId and BloodGroupCode each run their own Any query against the
        // context when validated.
        RuleFor(f => f.RoomId).NotNull().Must(id => _context.OdaBilgisi.Any(a => a.Id == id)).WithMessageNotFound();
        RuleFor(f => f.SubDepartmentId).NotNull().Must(id => _context.ServisAlt.Any(a => a.Id == id)).WithMessageNotFound();
        // Blood group codes are matched only among SkrsSabit rows that have SbrsSistemNo 378 and
        // Aktif 1.
        RuleFor(f => f.BloodGroupCode).NotNull().Must(id => _context.SkrsSabit.Any(a => a.SbrsSistemNo == 378 && a.Kodu == id && a.Aktif == 1)).WithMessageNotFound();
    }
}
