/*
 * Validates an epicrisis filter: the patient must exist in KimlikBilgi, and a pre-register id is
 * checked only when one is given.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class EpicrisisFilterValidator : RaldezaBaseValidator<EpicrisisFilterReq>
    {
        public EpicrisisFilterValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
        {
            RuleFor(f => f.PatientId)
                .NotNull()
                .Must(id => _context.KimlikBilgi.Any(a => a.Id == id))
                .WithMessage(WithMessageNotFound());

            // When covers both Must and its message, so an id of 0 skips the check, while an id of
            // 7 runs FileValid.
            RuleFor(f => f.PreRegisterId)
                .Must(FileValid)
                .WithMessage(WithMessageNotFound())
                .When(f => f.PreRegisterId > 0);
        }
    }
}
