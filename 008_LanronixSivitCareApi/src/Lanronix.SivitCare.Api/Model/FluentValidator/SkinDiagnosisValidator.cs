/*
 * Validates a skin diagnosis request, requiring a non-empty value list and a protocol number, and
 * requiring a description when Other is among the selected values.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;


namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class SkinDiagnosisValidator : RaldezaBaseValidator<SkinDiagnosisReq>
    {
        public SkinDiagnosisValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
        {
            // Stop cascade keeps the Any check from running on a null list, and an empty list
            // fails that check.
            RuleFor(f => f.Value)
                .Cascade(CascadeMode.Stop)
                .NotNull()
                .Must(m => m.Any());
            
            RuleFor(f => f.ProtocolNo)
                .NotNull();

            // The When guard tests for null before Contains, so a missing list skips this rule
            // rather than throwing; with Other selected, ValueDescription must be present.
            RuleFor(f => f.ValueDescription)
                .NotNull()
                .When(w => w.Value != null && w.Value.Contains(SkinType.Other));
        }
    }
}
