/*
 * Validates a fall-risk scale request one item at a time. The record id must pass the base class
 * FileValid check and the evaluation type must be a defined enum member. The date may not lie in
 * the future, and each scored item must be one of the point values allowed for it.
 * FluentValidation runs every rule by default, so one request can report several failures at once.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;
using Lanronix.SivitCare.Ef.Entities.Enums;
namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class FallRiskScale2Validator : RaldezaBaseValidator<FallRiskScale2Req>

    {
        public FallRiskScale2Validator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
        {
            // When FileValid returns false, the failure text is the one that WithMessageNotFound
            // on the base class returns.
            RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());

            RuleFor(f => f.EvaluationType).NotNull().IsInEnum();
            RuleFor(f => f.Age).NotNull().InclusiveBetween(0, 3);
            // The allowed Cognition points have gaps, so a range check would not work: 2 passes,
            // but 5 fails even though it lies between 0 and 10.
            RuleFor(f => f.Cognition)
            .NotNull()
            .Must(f =>
            {
                // Geçerli değerleri liste olarak tanımlayın
                List<int> validValues = new List<int> { 0, 2, 10 };
                // f değeri liste içinde mi kontrol edin
                return validValues.Contains(f);
            });

            // The bound is computed once, when this constructor runs, and allows one minute past
            // that moment.
            RuleFor(f => f.Date)
                     .NotNull()
                     .LessThanOrEqualTo(DateTime.Now.AddMinutes(1));
            RuleFor(f => f.Disease).NotNull().InclusiveBetween(0, 2);
            RuleFor(f => f.Excretion).NotNull().InclusiveBetween(0, 1);



            // History takes only 0 or 3, so 1 and 2 fail.
            RuleFor(f => f.History)
                     .NotNull()
                     .Must(f =>
                     {
                         // Geçerli değerleri liste olarak tanımlayın
                         List<int> validValues = new List<int> { 0, 3 };
                         // f değeri liste içinde mi kontrol edin
                         return validValues.Contains(f);
                     });

            RuleFor(f => f.Medication).NotNull().InclusiveBetween(0, 3);

            // Mobility takes only 0, 2, 5 or 10, so 3 fails.
            RuleFor(f => f.Mobility)
            .NotNull()
            .Must(f =>
            {
                // Geçerli değerleri liste olarak tanımlayın
                List<int> validValues = new List<int> { 0, 2, 5, 10 };
                // f değeri liste içinde mi kontrol edin
                return validValues.Contains(f);
            });

            RuleFor(f => f.ConsciousnessStatus).NotNull().InclusiveBetween(0, 2);

            RuleFor(f => f.PatientCareEquipment).NotNull().InclusiveBetween(0, 2);

        }
    }
}
