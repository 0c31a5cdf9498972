/*
 * Checks a falling-patient follow-up request with rules registered in the constructor:
 * pre-registration id, date, place, risk score, notifier, notifier job and each transaction item.
 * Lookup rules query the base validator's database context when validation runs. Place and risk
 * score are matched against code lists from the constants service, so that service must answer
 * during validation.
 */
using Lanronix.SivitCare.Ef;
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto;
using Microsoft.Extensions.Localization;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;

namespace Lanronix.SivitCare.Api.Model.FluentValidator
{
    public class FallingPatientFollowValidator : RaldezaBaseValidator<FallingPatientFollowReq>
    {
        private readonly IConstantsSvc _constantsSvc;
        public FallingPatientFollowValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, IConstantsSvc constantsSvc) : base(context, localizer)
        {
            _constantsSvc = constantsSvc;

            RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
            RuleFor(f => f.Date).NotNull().LessThanOrEqualTo(DateTime.Now.AddMinutes(1));
            RuleForPlace();
            RuleForRiskScore();
            RuleForNotifier();
            RuleForNotifierJob();
            RuleForItems();
        }

        private void RuleForItems()
        {
            RuleForEach(f => f.TransactionInfoItems).ChildRules(items =>
            {
                // Each item's Id must exist in SkrsMeslek, which takes one database query per
                // item. An empty list produces no queries and no errors.
                items.RuleFor(f => f.Id).Must(id => _context.SkrsMeslek.Any(a => a.Id == id)).WithMessage(WithMessageNotFound());
            });
        }

        private void RuleForNotifierJob()
        {
            RuleFor(f => f.NotifierJob).NotNull().Must(id => _context.SkrsMeslek.Any(a => a.Id == id)).WithMessage(WithMessageNotFound());
        }

        private void RuleForNotifier()
        {
            // The user must exist and have a null Goster. A matching user with any Goster value
            // fails with the not-found message.
            RuleFor(f => f.Notifier).NotNull().Must(id => _context.Kullanicilar.Any(a => a.Id == id && a.Goster == null)).WithMessage(WithMessageNotFound());
        }

        private void RuleForPlace()
        {
            // Blocks on the async lookup and compares codes as strings, so Place is converted with
            // ToString. The list is fetched again on every validation.
            RuleFor(x => x.Place).NotNull().Must(id => (_constantsSvc.GetInvoiceDescriptionAsync(80).Result.Result).Any(a => a.Code == id.ToString())).WithMessage(WithMessageNotFound());
        }

        private void RuleForRiskScore()
        {
            // Same pattern as Place, but against the list requested with 79.
            RuleFor(x => x.RiskScore).NotNull().Must(id => (_constantsSvc.GetInvoiceDescriptionAsync(79).Result.Result).Any(a => a.Code == id.ToString())).WithMessage(WithMessageNotFound());
        }
    }
}
