/*
 * Requires a date and a PreRegisterId found by FileValid, and limits the optional SecondPerson
 * code to 1 through 4.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class NpUrinaryCatheterValidator : RaldezaBaseValidator<NpUrinaryCatheterReq>
{
    public NpUrinaryCatheterValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(
        context, localizer)
    {
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
        RuleFor(f => f.Date).NotNull();

        // Checked only when present, so null passes while 0 or 5 fail.
        RuleFor(f => f.SecondPerson).InclusiveBetween(1, 4).When(w => w.SecondPerson.HasValue);
    }
}
