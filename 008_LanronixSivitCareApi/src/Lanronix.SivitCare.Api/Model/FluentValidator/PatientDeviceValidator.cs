/*
 * Validates a PatientDeviceReq. PreRegisterId must pass the inherited FileValid check, and
 * DeviceId must match a YbCihazTanim row.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using LanroNix.Model.FluentValidator;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;
public class PatientDeviceValidator : RaldezaBaseValidator<PatientDeviceReq> {
    public PatientDeviceValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer)
        : base(context, localizer) {
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessageNotFound();
        // A device row whose Aktif is not 1 counts as not found, the same as a missing row.
        RuleFor(f => f.DeviceId).NotNull().Must(id => _context.YbCihazTanim.Any(a => a.Id == id && a.Aktif == 1)).WithMessageNotFound();
    }
}
