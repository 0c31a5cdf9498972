using FluentValidation;
using Lanronix.VelviLio.Api.Model.Dto.Request;
using Lanronix.VelviLio.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.VelviLio.Api.Model.FluentValidator;

public class DrugDeliveryValidator : RaldezaBaseValidator<DrugDeliveryReq>
{
    public DrugDeliveryValidator(VelviLioContext context, IStringLocalizer<VelviLioRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.PreRegisterId)
            .NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
        
RuleFor(f => f.Date)
    .NotNull().LessThanOrEqualTo(DateTime.Now.AddMinutes(1));

        RuleFor(f => f.DeliveryBy).NotNull();
    }
}
