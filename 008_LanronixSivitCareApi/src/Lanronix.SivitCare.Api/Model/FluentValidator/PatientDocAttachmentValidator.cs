/*
 * Validates a PatientDocAttachmentReq against two stores. DocId is looked up in the separate
 * DocContext's Belgeler, and the File rules are handed to PatientDocFileValidator.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.FluentValidator;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;
public class PatientDocAttachmentValidator : RaldezaBaseValidator<PatientDocAttachmentReq> {
    public PatientDocAttachmentValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, DocContext docContext)
        : base(context, localizer) {
        RuleFor(f => f.DocId).NotNull().Must(id => docContext.Belgeler.Any(a => a.Id == id)).WithMessageNotFound();
        // FluentValidation skips child validators for a null property, so NotNull is the rule that
        // rejects a missing file.
        RuleFor(f => f.File).NotNull().SetValidator(new PatientDocFileValidator(context, localizer));
    }
}
