using FluentValidation;
using Lanronix.VelviLio.Api.Model.Dto.Request;
using Lanronix.VelviLio.Ef;
using Lanronix.VelviLio.Ef.Entities;
using Microsoft.Extensions.Localization;

namespace Lanronix.VelviLio.Api.Model.FluentValidator;

public class EpicrisisValidator : RaldezaBaseValidator<EpicrisisReq>
{
    public EpicrisisValidator(VelviLioContext context, IStringLocalizer<VelviLioRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
        RuleFor(f => f.History).NotNull();
        RuleFor(f => f.Complaint).NotNull();
        RuleFor(f => f.DoctorId)
            .NotNull()
            .Must(id => _context.DoktorBilgi.Any(a => a.Id == id))
            .WithMessage(WithMessageNotFound());
    }
}
