/*
 * Validates a PatientDocReq made of a description, a pre-registration id and a list of attachments
 * that are checked one by one.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef;
using LanroNix.Model.FluentValidator;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;
public class PatientDocValidator : RaldezaBaseValidator<PatientDocReq> {
    public PatientDocValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer)
        : base(context, localizer) {
        RuleFor(f => f.Description).NotNull();
        RuleFor(f => f.PreRegisterId).NotNull().Must(FileValid).WithMessageNotFound();
        RuleFor(f => f.Attachments).NotNull();
        // RuleForEach runs the file size and type rules on every element. An empty list passes,
        // since NotNull rejects only null.
        RuleForEach(f => f.Attachments).SetValidator(new PatientDocFileValidator(context, localizer));
    }
}
