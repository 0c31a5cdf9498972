/*
 * Validates one uploaded IFormFile on its own. It is used as a child validator, both for a single
 * attachment and for each file of a document.
 */
using FluentValidation;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.FluentValidator;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class PatientDocFileValidator : RaldezaBaseValidator<IFormFile> {
    /// <summary>
    /// The limit is in bytes: a file of exactly 5120000 bytes passes, and one of 5120001 fails.
    /// </summary>
    private const int MaxSize = 5120000; //5MB
    public PatientDocFileValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer) : base(context, localizer) {
        RuleFor(x => x.Length).NotNull().LessThanOrEqualTo(MaxSize).WithMessage(localizer["MaximumFileSize", "5Mb"]);
        // A file whose GetFileTypeByExtension result is None is rejected as unsupported.
        RuleFor(f => f.GetFileTypeByExtension()).NotEqual(DigitalArchiveFileType.None).WithMessage(localizer["UnsupportedFileType"]);
    }
}
