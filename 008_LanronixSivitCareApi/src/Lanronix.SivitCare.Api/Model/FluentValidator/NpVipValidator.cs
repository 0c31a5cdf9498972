/*
 * Validates an NpVipReq. PreRegisterId must pass the inherited FileValid check, Date is required,
 * and the four scored fields must lie between 1 and 3.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using LanroNix.Model.FluentValidator;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;
public class NpVipValidator : RaldezaBaseValidator<NpVipReq> {
    public NpVipValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer) {
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessageNotFound();
        RuleFor(f => f.Date).NotNull();
        // Because of When, a null value skips the range rule for these three scores. OralCare has
        // no When, so it must be given and must lie between 1 and 3.
        RuleFor(f => f.EndotrachealMechanics).InclusiveBetween(1, 3).When(w => w.EndotrachealMechanics != null);
        RuleFor(f => f.BedHead).InclusiveBetween(1, 3).When(w => w.BedHead != null);
        RuleFor(f => f.Sedation).InclusiveBetween(1, 3).When(w => w.Sedation != null);
        RuleFor(f => f.OralCare).NotNull().InclusiveBetween(1, 3);
    }
}
