/*
 * Validates a user permission request by checking that both the user and the permission exist in
 * the database.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using FluentValidation;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;


namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class UserPermissionValidator : RaldezaBaseValidator<UserPermissionReq>
{
    public UserPermissionValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        
        // Each Must runs an Any query against the database per validation, so a missing id fails
        // with the not-found message.
        RuleFor(r => r.UserId)
            .NotNull()
            .Must(id => _context.Kullanicilar.Any(a => a.Id == id)).WithMessage(WithMessageNotFound());
        
        // Queries through the constructor's context parameter, while the rule above goes through
        // the base _context field.
        RuleFor(r => r.PermissionId)
            .NotNull()
            .Must(id => context.PermissionType.Any(a => a.Id== id)).WithMessage(WithMessageNotFound());
    }
    
}
