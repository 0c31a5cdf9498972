/*
 * Validates a request that records the return of delivered belongings. It needs a delivery date, a
 * nurse id found in Kullanicilar and the id of an existing EsyaTeslim record.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class PropertyDeliveryReturnValidator : RaldezaBaseValidator<PropertyDeliveryReturnReq>
{
    public PropertyDeliveryReturnValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        RuleFor(f => f.DeliveryDate).NotNull();
        RuleFor(f => f.DeliveryNurse).NotNull().Must(id => _context.Kullanicilar.Any(a => a.Id == id)).WithMessage(WithMessageNotFound());
        // Each existence rule runs its own Any query against the context, so one valid request
        // costs two lookups.
        RuleFor(f => f.Id).NotNull().Must(id => _context.EsyaTeslim.Any(a => a.Id == id)).WithMessage(WithMessageNotFound());
    }

    private bool NurseExists(int? id) => _context.Kullanicilar.Any(a => a.Id == id);

    private bool DeliveryExists(int id) => _context.EsyaTeslim.Any(a => a.Id == id);
}
