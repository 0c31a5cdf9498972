/*
 * Base for these validators, sharing the EF context and localizer their rules use.
 */
using FluentValidation;
using Lanronix.SivitCare.Ef;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Model.FluentValidator;

public class RaldezaBaseValidator<T> : AbstractValidator<T>
{
    protected readonly SivitCareContext _context;
    protected readonly IStringLocalizer<SivitCareRes> _localizer;

    protected RaldezaBaseValidator(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer)
    {
        _context = context;
        _localizer = localizer;
    }

    /// <summary>
    /// Veri tabanında kayıt bulunamadı
    /// </summary>
    protected string WithMessageNotFound()
    {
        // Passes the literal {PropertyName} as format argument, which FluentValidation then
        // replaces with the failing property's name.
        return _localizer["NotFoundDatabase", "{PropertyName}"];
    }

    /// <summary>
    /// Runs one Onkayit existence query per call.
    /// </summary>
    protected bool FileValid(int id)
    {
        return _context.Onkayit.Any(a => a.Id == id);
    }
}
