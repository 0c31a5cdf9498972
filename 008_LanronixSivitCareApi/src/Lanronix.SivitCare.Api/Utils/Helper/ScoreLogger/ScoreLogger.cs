/*
 * Base class for the score loggers. It holds the shared context and the current-user service, and
 * writes one history row per old value.
 */
using System.Globalization;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;

namespace Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger;

public class ScoreLogger
{
    private readonly ICurrentUserSvc _currentUserSvc;
    protected readonly SivitCareContext Context;

    protected ScoreLogger(SivitCareContext context, ICurrentUserSvc currentUserSvc)
    {
        Context = context;
        _currentUserSvc = currentUserSvc;
    }

    /// <summary>
    /// Stores the value as invariant-culture text, so 12.5 becomes "12.5" in any locale, and null
    /// stays null. Each call saves at once, so the history row is committed before the subclass's
    /// own save.
    /// </summary>
    protected async Task SetOldLogAsync(int type, float? value, int parentId)
    {
        await Context.ApacheSkorlamaAlt.AddAsync(new ApacheScoreSub
        {
            Deger = value?.ToString(CultureInfo.InvariantCulture),
            Tur = type,
            KayitEden = _currentUserSvc.UserId,
            KayitTarihi = DateTime.Now,
            UstId = parentId
        });
        await Context.SaveChangesAsync();
    }
}
