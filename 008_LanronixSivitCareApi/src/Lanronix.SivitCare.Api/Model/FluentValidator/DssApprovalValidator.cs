/*
 * Validates a DSS approval request: the pre-register id must pass FileValid, the package detail id
 * must match a row in KkdPaketDetay, and a value is required.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.Extensions.Localization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class DssApprovalValidator : RaldezaBaseValidator<DssApprovalReq>
{
    public DssApprovalValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.PreRegisterId)
            .NotNull()
            .Must(FileValid)
            .WithMessage(WithMessageNotFound());

        // Each validation runs one database query, and a missing row yields the localized
        // not-found message.
        RuleFor(f => f.PackageDetailId)
            .NotNull()
            .Must(id => _context.KkdPaketDetay.Any(a => a.Id == id))
            .WithMessage(WithMessageNotFound());

        RuleFor(f => f.Value).NotNull();
        
    }
}
