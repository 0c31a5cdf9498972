/*
 * Adds no rules of its own, so validating a consultation filter request relies only on what the
 * RaldezaBaseValidator constructor sets up.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class ConsultationFilterValidator : RaldezaBaseValidator<ConsultationFilterReq>
{
    public ConsultationFilterValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
    }
}
