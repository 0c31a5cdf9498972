/*
 * Records a CASUS score on an ApacheScore row: the old value is logged through SetOldLogAsync when
 * the row already exists (Id above zero), then the new one is saved.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger
{
    public class CasusScoreLogger : ScoreLogger,ICasusScoreLogger
    {
        public CasusScoreLogger(SivitCareContext context, ICurrentUserSvc currentUserSvc) : base(context, currentUserSvc)
        {
        }
        
        public async Task AddScoreLog(ApacheScore entity, Score score)
        {
            if (entity.Id > 0)
            {
                await SetOldLogAsync((int)ApacheScoreEnum.Casus, entity.Casus, entity.Id);
            }

            // Unlike the APACHE logger, only the score itself is used; OutData is not read.
            entity.Casus = score.Skor;
            await Context.SaveChangesAsync();
        }
    }       
}
