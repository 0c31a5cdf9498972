/*
 * Records a SOFA result on an ApacheScore. For a saved row it logs the old Sofa value as history
 * type 6, then copies the score's Skor into Sofa and saves. No JSON output is read.
 */
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger
{
    public class SofaScoreLogger : ScoreLogger, ISofaScoreLogger
    {
        public SofaScoreLogger(SivitCareContext context, ICurrentUserSvc currentUserSvc) : base(context, currentUserSvc)
        {
        }

        public async Task AddScoreLog(ApacheScore entity, Score score)
        {
            // A row with Id zero or below has no earlier Sofa to keep, so history is skipped.
            if (entity.Id > 0)
            {
                await SetOldLogAsync(6, entity.Sofa, entity.Id);
            }
            entity.Sofa = score.Skor;
            await Context.SaveChangesAsync();
        }
    }
}
