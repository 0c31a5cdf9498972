/*
 * Validates a StrongKids request, checking that the pre-registration exists and that the four
 * assessment answers are present.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class StrongKidsValidator : RaldezaBaseValidator<StrongKidsReq>
{
    public StrongKidsValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        // After the null check, the base class's FileValid decides whether the pre-registration is
        // acceptable, and failure reports the not-found message.
        RuleFor(f => f.PreRegisterId)
            .NotNull()
            .Must(FileValid).WithMessage(WithMessageNotFound());
        
        // The next four rules only require the answer to be supplied, without checking its value.
        RuleFor(f => f.CurrentStatus)
            .NotNull();
        
        RuleFor(f => f.IsStable)
            .NotNull();
        
        RuleFor(f => f.DoesItGetWorse)
            .NotNull();
        
        RuleFor(f => f.DoesItGetWorseSpeed)
            .NotNull();
        
    }
}
