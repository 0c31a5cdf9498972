/*
 * Follows the same pattern for EuroSCORE: an existing row (Id above zero) has its current
 * Euroscore logged as history via SetOldLogAsync, then Skor replaces it and the context saves.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger
{
    public class EuroScoreLogger : ScoreLogger,IEuroScoreLogger
    {
        public EuroScoreLogger(SivitCareContext context, ICurrentUserSvc currentUserSvc) : base(context, currentUserSvc)
        {
        }
        
        public async Task AddScoreLog(ApacheScore entity, Score score)
        {
            if (entity.Id > 0)
            {
                // A new row (Id zero or less) gets no history entry, since it has no previous
                // value.
                await SetOldLogAsync((int)ApacheScoreEnum.Euroscore, entity.Euroscore, entity.Id);
            }
            
            entity.Euroscore = score.Skor;
            await Context.SaveChangesAsync();
        }
    }
}
