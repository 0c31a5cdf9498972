/*
 * Checks a fall-risk precautions filter request with a single rule on PrecautionType, and hands
 * the database context and localizer to the base validator.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;
using static Lanronix.SivitCare.Api.Model.Dto.Request.FallRiskPrecautionsFilterReq;

namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class FallRiskPrecautionsFilterValidator : RaldezaBaseValidator<FallRiskPrecautionsFilterReq>
    {
        public FallRiskPrecautionsFilterValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
        {
            // Both ends are included, so 0, 1 and 2 pass while -1 or 3 fail.
            RuleFor(f => f.PrecautionType).NotNull().InclusiveBetween(0, 2);
        }
    }
}
