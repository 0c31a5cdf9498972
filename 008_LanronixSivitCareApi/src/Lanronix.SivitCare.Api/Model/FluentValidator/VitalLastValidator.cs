/*
 * Validates a latest-vitals request, checking that the pre-registration exists and that every
 * requested vital type is a defined enum value.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class VitalLastValidator : RaldezaBaseValidator<VitalLastReq>
{
    public VitalLastValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        // The base class's FileValid checks the id, and failure reports the not-found message.
        RuleFor(f => f.PreRegisterId)
            .NotNull()
            .Must(FileValid).WithMessage(WithMessageNotFound());

        // IsInEnum runs on each element, so a numeric value cast to the enum without a matching
        // member is rejected even though the list itself is non-null.
        RuleFor(f => f.VitalTypes)
            .NotNull()
            .ForEach(fe => { fe.IsInEnum(); });
    }
}
