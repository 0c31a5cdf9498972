/*
 * Validates a request recording that belongings were received. The pre-registration id must pass
 * the base FileValid check, a recipient date is required, and the recipient nurse id must exist in
 * Kullanicilar.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class PropertyDeliveryValidator : RaldezaBaseValidator<PropertyDeliveryReq>
{
    public PropertyDeliveryValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
        RuleFor(f => f.RecipientDate).NotNull();
        RuleFor(f => f.RecipientNurse).NotNull().Must(id => _context.Kullanicilar.Any(a => a.Id == id)).WithMessage(WithMessageNotFound());
    }

    private bool NurseExists(int id) => _context.Kullanicilar.Any(a => a.Id == id);
}
