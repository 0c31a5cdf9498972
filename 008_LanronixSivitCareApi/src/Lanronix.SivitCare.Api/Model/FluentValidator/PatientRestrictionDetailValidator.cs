/*
 * Validates a patient restriction detail request: the restriction id must match a row in
 * IcPatientRestriction, queried through the base context, and the enum fields must hold defined
 * values.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;
using System.Linq;

namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class PatientRestrictionDetailValidator : RaldezaBaseValidator<PatientRestrictionDetailReq>
    {
        public PatientRestrictionDetailValidator(
           SivitCareContext context,
              IStringLocalizer<SivitCareRes> localizer)
              : base(context, localizer)
        {
            RuleFor(f => f.PatientRestrictionId)
                .NotNull()
                .Must((id) => _context.IcPatientRestriction.Any(a => a.Id == id))
                .WithMessage(WithMessageNotFound());
            RuleFor(f => f.Date)
                .NotNull();
            RuleFor(f => f.Behaviour)
                .NotNull().IsInEnum();
            // Unlike Behaviour, these three have no NotNull rule; only enum membership is checked.
            RuleFor(f => f.Circulation).IsInEnum();
            RuleFor(f => f.Complication).IsInEnum();
            RuleFor(f => f.Nutrition).IsInEnum();
        }
    }
}
