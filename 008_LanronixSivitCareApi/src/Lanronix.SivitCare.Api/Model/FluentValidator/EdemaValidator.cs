/*
 * Validates an edema record: the file must pass FileValid, height and weight must fall in fixed
 * ranges, enum fields must hold defined members, and the date may be at most one minute ahead of
 * now.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class EdemaReqValidator : RaldezaBaseValidator<EdemaReq>
    {
        public EdemaReqValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context,
            localizer)
        {
            RuleFor(f => f.PreRegisterId)
                .NotNull()
                .Must(FileValid)
                .WithMessage(WithMessageNotFound());

            // Bounds are inclusive, so 20 and 220 pass while 19 fails; with no NotNull here, a
            // null value passes if the property is nullable.
            RuleFor(f => f.Height).InclusiveBetween(20,220);
            
            RuleFor(f => f.Weight).InclusiveBetween(0.5f,350);
            
            RuleFor(f => f.Scale)
                .NotNull()
                .IsInEnum();
            
            RuleFor(f => f.Localization)
                .IsInEnum();
            
            RuleFor(f => f.SkinIntegrity)
                .IsInEnum();
            
            RuleFor(f => f.Date)
                .NotNull().LessThanOrEqualTo(DateTime.Now.AddMinutes(1));
        }
    }
}
