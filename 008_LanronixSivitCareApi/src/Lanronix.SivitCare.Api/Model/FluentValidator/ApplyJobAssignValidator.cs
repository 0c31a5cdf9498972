/*
 * Validates an ApplyJobAssignDto. JobAssignId must be present and must match the Id of an existing
 * IcJobAssign row, which is looked up through the context held by the base validator.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator; 

public class ApplyJobAssignValidator : RaldezaBaseValidator<ApplyJobAssignDto> {
    public ApplyJobAssignValidator(SivitCareContext context,
        IStringLocalizer<SivitCareRes> localizer) : base(context, localizer) {

        RuleFor(f => f.JobAssignId)
            .NotNull()
            .Must(id => _context.IcJobAssign.Any(a => a.Id == id))
            .WithMessage(WithMessageNotFound());
    }
}
