/*
 * Validates a patient restriction request. The pre-registration id must pass the base FileValid
 * check, and the deciding doctor id must match a row in DoktorBilgi. The restriction type, the
 * method and every element of the precaution, area and reason lists must be defined enum values.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class PatientRestrictionValidator : RaldezaBaseValidator<PatientRestrictionReq>
{
    public PatientRestrictionValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
        RuleFor(f => f.RestrictionType).NotNull().IsInEnum();
        RuleFor(f => f.DoctorWhoDecides).NotNull().Must(id => _context.DoktorBilgi.Any(a => a.Id == id)).WithMessage(WithMessageNotFound());
        // ForEach checks each element of the list on its own, so an empty list passes here and
        // NotNull only rejects a missing list.
        RuleFor(f => f.PrecautionsTaken).NotNull().ForEach(f => f.IsInEnum());
        RuleFor(f => f.RestrictionMethod).NotNull().IsInEnum();
        RuleFor(f => f.RestrictionArea).NotNull().ForEach(f => f.IsInEnum());
        RuleFor(f => f.Reason).NotNull().ForEach(f => f.IsInEnum());
    }

    private bool DoctorExists(int id) => _context.DoktorBilgi.Any(a => a.Id == id);
}
