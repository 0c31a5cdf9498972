using FluentValidation;
using Lanronix.VelviLio.Api.Model.Dto.Request;
using Lanronix.VelviLio.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.VelviLio.Api.Model.FluentValidator;

public class CareLevelValidator : RaldezaBaseValidator<CareLevelReq>
{
    public CareLevelValidator(VelviLioContext context, IStringLocalizer<VelviLioRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.Level)
            .NotNull()
            .InclusiveBetween(1,3);
        
        RuleFor(f => f.PreRegisterId)
            .NotNull()
            .Must(FileValid)
            .WithMessage(WithMessageNotFound());
    }
}
