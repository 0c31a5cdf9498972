/*
 * Validates a job rule request: job and trigger types must be set enum members, a positive branch
 * id must match a ServisAlt row whose Goster is null, and time fields are checked only under the
 * conditions below.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class JobRuleValidator : RaldezaBaseValidator<JobRuleReq>
{
    public JobRuleValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer)
    {
        // When covers the Must before it, so a BranchId of zero or below never reaches the
        // database.
        RuleFor(f => f.BranchId)
            .Must(id => _context.ServisAlt.Any(a => a.Id == id && a.Goster == null)).WithMessage(WithMessageNotFound())
            .When(w => w.BranchId > 0);

        RuleFor(f => f.JobType).NotNull().IsInEnum();

        RuleFor(f => f.TriggerTimeType).NotNull().IsInEnum();

        RuleFor(f => f.StartTimeType).IsInEnum().When(w => w.StartTimeType.HasValue);

        RuleFor(f => f.StartTimeValue).GreaterThan(0).When(w => w.StartTimeValue.HasValue && w.StartTimeType.HasValue);

        RuleFor(f => f.StartTimeValueType).NotNull().When(w => w.StartTimeType.HasValue);

        // Keyed to StartTimeType: with it null, an EndTimeValue of 0 passes here.
        RuleFor(f => f.EndTimeValue).GreaterThan(0).When(w => w.EndTimeValue.HasValue && w.StartTimeType.HasValue);

        RuleFor(f => f.EndTimeValueType).NotNull().When(w => w.EndTimeValue.HasValue);
    }

    private bool IsActiveBranch(int? id)
    {
        return _context.ServisAlt.Any(a => a.Id == id && a.Goster == null);
    }
}
