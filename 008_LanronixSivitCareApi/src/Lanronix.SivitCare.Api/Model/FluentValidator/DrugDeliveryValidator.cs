/*
 * Validates a drug delivery request: the pre-register id must pass FileValid, a deliverer must be
 * given, and the date may be at most one minute ahead of now.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class DrugDeliveryValidator : RaldezaBaseValidator<DrugDeliveryReq>
{
    public DrugDeliveryValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.PreRegisterId)
            .NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
        
RuleFor(f => f.Date)
    .NotNull().LessThanOrEqualTo(DateTime.Now.AddMinutes(1));

        RuleFor(f => f.DeliveryBy).NotNull();
    }
}
