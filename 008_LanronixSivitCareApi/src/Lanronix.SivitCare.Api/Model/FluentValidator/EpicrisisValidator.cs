/*
 * Validates an epicrisis request: the file must pass FileValid, history and complaint must be
 * present, and the doctor id must match a DoktorBilgi row.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class EpicrisisValidator : RaldezaBaseValidator<EpicrisisReq>
{
    public EpicrisisValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
        RuleFor(f => f.History).NotNull();
        RuleFor(f => f.Complaint).NotNull();
        // The Any lookup runs as a database query each time a request is validated.
        RuleFor(f => f.DoctorId)
            .NotNull()
            .Must(id => _context.DoktorBilgi.Any(a => a.Id == id))
            .WithMessage(WithMessageNotFound());
    }
}
