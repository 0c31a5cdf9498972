/*
 * Base for services that share the EF context, the localizer and the current-user service. The
 * constructor writes the current user's session values into the context, and SearchKeyValid checks
 * search input, recording BadRequest on the given status when the input is rejected.
 */
using Lanronix.SivitCare.Ef;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.Extensions.Localization;
using System.Diagnostics.CodeAnalysis;
using Lanronix.SivitCare.Api.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Services.Base;

public abstract class BaseSvc {
    protected readonly SivitCareContext _context;
    protected readonly ICurrentUserSvc _currentUserSvc;
    protected readonly IStringLocalizer<SivitCareRes> _localizer;

    protected BaseSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) {
        _context = context;
        _localizer = localizer;
        _currentUserSvc = currentUserSvc;
        // Runs whenever a derived service is built, so each instance's context carries this user's
        // Sid, username and institution before any query runs.
        _context.PostgreDbSetSession(_currentUserSvc.Sid, 1001145, _currentUserSvc.Username, _currentUserSvc.InstutionId);
    }

    protected bool SearchKeyValid(StatusDto status, string key, int minLength = 3) {
        if (string.IsNullOrWhiteSpace(key))
            return status.Set(System.Net.HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "key"])
                .IsSuccess;

        // A key that IsAllKey recognises skips the length rule and is accepted even when it is
        // shorter than minLength.
        if (key.IsAllKey())
            return true;
        // With the default minLength of 3, "ab" records a MinCharacters message on status, while
        // "abc" returns true and leaves status unchanged.
        return key.Length >= minLength ||
               status.Set(System.Net.HttpStatusCode.BadRequest, _localizer["MinCharacters", minLength]).IsSuccess;
    }

    /// <summary>
    /// NotNullWhen(true) tells the compiler that key is non-null whenever this method returns true.
    /// </summary>
    protected static bool IsAllKey([NotNullWhen(true)] string? key) {
        return key.IsAllKey();
    }
}
