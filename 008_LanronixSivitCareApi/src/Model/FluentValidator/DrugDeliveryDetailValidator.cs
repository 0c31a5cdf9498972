using FluentValidation;
using Lanronix.VelviLio.Api.Model.Dto.Request;
using Lanronix.VelviLio.Ef;
using Lanronix.VelviLio.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.VelviLio.Api.Model.FluentValidator
{
    public class DrugDeliveryDetailValidator : RaldezaBaseValidator<DrugDeliveryDetailReq>
    {
        public DrugDeliveryDetailValidator(VelviLioContext context, IStringLocalizer<VelviLioRes> localizer) : base(context, localizer)
        {
            RuleFor(f => f.ParentId)
                .NotNull()
                .Must(id => _context.IlacTeslim.Any(a => a.Id == id))
                .WithMessage(WithMessageNotFound());

            RuleFor(f => f.Amount)
                .NotNull()
                .GreaterThan(0);

            RuleFor(f => f.ExpiryDate)
                .NotNull()
                .GreaterThanOrEqualTo(DateTime.Now);

            RuleFor(f => f.DrugId)
                .NotNull()
                .Must(id => _context.Atc.Any(a => a.Id == id))
                .WithMessage(WithMessageNotFound());
        }
    }
}
