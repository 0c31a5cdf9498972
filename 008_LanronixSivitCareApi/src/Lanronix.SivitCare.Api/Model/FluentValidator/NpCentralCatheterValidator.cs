/*
 * Validates a central catheter request: the pre-register id must exist through the shared
 * FileValid lookup, process and date are required, and four optional coded fields are
 * range-checked only when sent.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class NpCentralCatheterValidator : RaldezaBaseValidator<NpCentralCatheterReq>
{
    public NpCentralCatheterValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(
        context, localizer)
    {
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessage(WithMessageNotFound());
        RuleFor(f => f.Process).NotNull().InclusiveBetween(1, 2);
        RuleFor(f => f.Date).NotNull();

        // A null Type passes; a Type of 0 or 10 fails, 1 through 9 pass.
        RuleFor(f => f.Type).InclusiveBetween(1, 9).When(w => w.Type.HasValue);
        RuleFor(f => f.PurposeOfUsage).InclusiveBetween(1, 6).When(w => w.PurposeOfUsage.HasValue);
        RuleFor(f => f.InsertionType).InclusiveBetween(1, 2).When(w => w.InsertionType.HasValue);
        RuleFor(f => f.InsertionBy).InclusiveBetween(1, 4).When(w => w.InsertionBy.HasValue);
    }
}
