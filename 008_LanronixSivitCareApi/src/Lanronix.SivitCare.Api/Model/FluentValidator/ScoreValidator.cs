/*
 * Validates a score entry for a pre-registration. The file must pass FileValid, the date may not
 * be in the future, the score cannot be negative, and both data parts and a defined score type are
 * required.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class ScoreValidator : RaldezaBaseValidator<ScoreReq>
{
    public ScoreValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
        // The bound is computed once, when the validator is built, and allows one minute of clock
        // slack: if built at 10:00, a date of 10:00:30 passes.
        RuleFor(f => f.Date).NotNull().LessThanOrEqualTo(DateTime.Now.AddMinutes(1));
        // Zero is accepted and -1 is rejected.
        RuleFor(f => f.Score).GreaterThanOrEqualTo(0);
        RuleFor(f => f.InData).NotNull();
        RuleFor(f => f.OutData).NotNull();
        RuleFor(f => f.ScoreType).NotNull().IsInEnum();
    }
}
