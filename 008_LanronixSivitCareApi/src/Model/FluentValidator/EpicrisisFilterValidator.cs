using FluentValidation;
using Lanronix.VelviLio.Api.Model.Dto.Request;
using Lanronix.VelviLio.Ef;
using Lanronix.VelviLio.Ef.Entities;
using Microsoft.Extensions.Localization;

namespace Lanronix.VelviLio.Api.Model.FluentValidator
{
    public class EpicrisisFilterValidator : RaldezaBaseValidator<EpicrisisFilterReq>
    {
        public EpicrisisFilterValidator(VelviLioContext context, IStringLocalizer<VelviLioRes> localizer) : base(context, localizer)
        {
            RuleFor(f => f.PatientId)
                .NotNull()
                .Must(id => _context.KimlikBilgi.Any(a => a.Id == id))
                .WithMessage(WithMessageNotFound());

            RuleFor(f => f.PreRegisterId)
                .Must(FileValid)
                .WithMessage(WithMessageNotFound())
                .When(f => f.PreRegisterId > 0);
        }
    }
}
