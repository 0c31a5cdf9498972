using FluentValidation;
using Lanronix.VelviLio.Api.Model.Dto.Request;
using Lanronix.VelviLio.Ef;
using Lanronix.VelviLio.Ef.Entities;
using Microsoft.Extensions.Localization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Lanronix.VelviLio.Api.Model.FluentValidator;

public class DssApprovalValidator : RaldezaBaseValidator<DssApprovalReq>
{
    public DssApprovalValidator(VelviLioContext context, IStringLocalizer<VelviLioRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.PreRegisterId)
            .NotNull()
            .Must(FileValid)
            .WithMessage(WithMessageNotFound());

        RuleFor(f => f.PackageDetailId)
            .NotNull()
            .Must(id => _context.KkdPaketDetay.Any(a => a.Id == id))
            .WithMessage(WithMessageNotFound());

        RuleFor(f => f.Value).NotNull();
        
    }
}
