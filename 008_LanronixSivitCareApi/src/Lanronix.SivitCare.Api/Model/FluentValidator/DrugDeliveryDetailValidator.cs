/*
 * Validates one detail line of a drug delivery: its parent delivery and drug must exist in the
 * database, its amount must be positive and its expiry date must not be in the past.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class DrugDeliveryDetailValidator : RaldezaBaseValidator<DrugDeliveryDetailReq>
    {
        public DrugDeliveryDetailValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
        {
            RuleFor(f => f.ParentId)
                .NotNull()
                .Must(id => _context.IlacTeslim.Any(a => a.Id == id))
                .WithMessage(WithMessageNotFound());

            RuleFor(f => f.Amount)
                .NotNull()
                .GreaterThan(0);

            // DateTime.Now is evaluated once, when this constructor runs, and that value is the
            // lower bound.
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
