/*
 * Checks a request that links a precaution to a fall-risk record by requiring both ids to be
 * present and positive.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class FallRiskPrecautionsValidator:RaldezaBaseValidator<FallRiskPrecautionsReq>
    {
        public FallRiskPrecautionsValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
        {
            // A zero or negative id fails GreaterThan(0).
            RuleFor(f => f.PrecautionId).NotNull().GreaterThan(0);
            RuleFor(f => f.FallRiskId).NotNull().GreaterThan(0);

        }
    }
}
