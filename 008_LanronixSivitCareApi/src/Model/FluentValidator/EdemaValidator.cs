using FluentValidation;
using Lanronix.VelviLio.Api.Model.Dto.Request;
using Lanronix.VelviLio.Ef;
using Lanronix.VelviLio.Ef.Entities.Enums;
using Microsoft.Extensions.Localization;

namespace Lanronix.VelviLio.Api.Model.FluentValidator
{
    public class EdemaReqValidator : RaldezaBaseValidator<EdemaReq>
    {
        public EdemaReqValidator(VelviLioContext context, IStringLocalizer<VelviLioRes> localizer) : base(context,
            localizer)
        {
            RuleFor(f => f.PreRegisterId)
                .NotNull()
                .Must(FileValid)
                .WithMessage(WithMessageNotFound());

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
