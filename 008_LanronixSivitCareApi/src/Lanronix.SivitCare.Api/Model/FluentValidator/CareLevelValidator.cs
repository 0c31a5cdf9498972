/*
 * Validates a care level request: the level must be present and lie between one and three
 * inclusive, and the pre-register id must pass the base FileValid check.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class CareLevelValidator : RaldezaBaseValidator<CareLevelReq>
{
    public CareLevelValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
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
