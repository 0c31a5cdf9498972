/*
 * Validates an infectious disease request. The pre-registration id must pass the base FileValid
 * check, the diagnosis code and case status must be present, the case type must be positive, and
 * the start date must be set and no later than the allowed limit.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;
using static Lanronix.SivitCare.Api.Model.Dto.Request.InfectiousDiseaseReq;

namespace Lanronix.SivitCare.Api.Model.FluentValidator {
    public class InfectiousDiseaseValidator : RaldezaBaseValidator<InfectiousDiseaseReq>
    {
        public InfectiousDiseaseValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
        {
            RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
            RuleFor(f => f.DiagnosisCode).NotNull();
            RuleFor(f => f.CaseType).GreaterThan(0);
            RuleFor(f => f.CaseStatus).NotNull();
            // GreaterThan(DateTime.MinValue) rejects an unset default date, and the upper limit is
            // fixed when the constructor runs, one minute past that moment.
            RuleFor(f => f.StartDate).NotNull().LessThanOrEqualTo(DateTime.Now.AddMinutes(1)).GreaterThan(DateTime.MinValue);
        }
    }
}
