/*
 * Checks a fall-risk scale request before it is used. The pre-registration id must pass the base
 * validator's file check, and the date may be at most one minute in the future. Each scored item
 * must be present and hold one of a fixed set of allowed values.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;


namespace Lanronix.SivitCare.Api.Model.FluentValidator
{

    public class FallRiskHarizmiScale2Validator : RaldezaBaseValidator<FallRiskHarizmiScale2Req>
    {
        public FallRiskHarizmiScale2Validator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
        {

            RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
            // The bound is computed once, when the constructor runs. The one-minute allowance is
            // therefore measured from when the validator was built, not from each Validate call.
            RuleFor(f => f.Date).NotNull().LessThanOrEqualTo(DateTime.Now.AddMinutes(1));
            RuleFor(f => f.EvaluationType).NotNull().IsInEnum();
            RuleFor(f => f.Age).NotNull().InclusiveBetween(1, 4);
            // Must lists the exact permitted scores, so 1 fails here. InclusiveBetween is used
            // only where every value in the range is allowed.
            RuleFor(f => f.History).NotNull().Must(f => f == 0 || f == 2);
            RuleFor(f => f.Disease).NotNull().InclusiveBetween(0, 2);
            RuleFor(f => f.Cognition).NotNull().Must(f => f == 0 || f == 2 || f == 10);
            RuleFor(f => f.Medication).NotNull().Must(f => f == 0 || f == 2);
            RuleFor(f => f.PatientCareEquipment).NotNull().Must(f => f == 0 || f == 2);
            RuleFor(f => f.Mobility).NotNull().Must(f => f == 0 || f == 10);
            RuleFor(f => f.Sedation).NotNull().Must(f => f == 0 || f == 1 || f == 3);
            RuleFor(f => f.MentalStatus).NotNull().Must(f => f == 0 || f == 3);
            RuleFor(f => f.Other).NotNull().InclusiveBetween(0, 2);
            RuleFor(f => f.SignOfLife).NotNull().Must(f => f == 0 || f == 3);
        }
    }
}
