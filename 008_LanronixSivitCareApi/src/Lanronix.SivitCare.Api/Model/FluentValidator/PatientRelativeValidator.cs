/*
 * Validates a patient relative request through FluentValidation rules built in the constructor,
 * using the database context and localizer held by the base validator. The pre-register id must
 * pass FileValid, and giving consent makes the phone, message and one identifier mandatory.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;
using Lanronix.SivitCare.Api.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class PatientRelativeValidator : RaldezaBaseValidator<PatientRelativeReq>
    {
        public PatientRelativeValidator(
           SivitCareContext context,
              IStringLocalizer<SivitCareRes> localizer)
              : base(context, localizer)
        {
            RuleFor(f => f.PreRegisterId)
                .NotNull()
                .Must((id) => FileValid(id))
                  .WithMessage(WithMessageNotFound());
            RuleFor(f => f.IsConsent)
                .NotNull();
            RuleFor(f => f.Gsm)
                .NotNull()
                .When(w => w.IsConsent);
            // With consent, at least one of CitizenId and PassportNo is required: a request with
            // PassportNo set and CitizenId null passes both rules.
            RuleFor(f => f.CitizenId)
                .NotNull()
                .When(w => w.IsConsent && string.IsNullOrEmpty(w.PassportNo));
            RuleFor(f => f.PassportNo)
                 .NotNull()
                 .When(w => w.IsConsent && string.IsNullOrEmpty(w.CitizenId));
            RuleFor(f => f.Message)
                .NotEmpty()
                .NotNull()
                .When(w => w.IsConsent);
            RuleFor(f => f.IsDialysis)
                .NotNull();
            // Only 1, 2 or 3 pass; 0 or 4 fail.
            RuleFor(f => f.GeneralStatus)
                .NotNull()
                .InclusiveBetween(1, 3);
            // This check has no When condition, so it applies whether or not consent is given.
            RuleFor(f => f.CitizenId)
                .Must((id) => id.VerifyCitizenIdV2())
                .WithMessage(_localizer["Invalid", "{PropertyValue}"]);
        }
    }
}
