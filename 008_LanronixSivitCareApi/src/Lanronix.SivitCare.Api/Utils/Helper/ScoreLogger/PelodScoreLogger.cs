/*
 * Stores a PELOD result on an ApacheScore row. For an existing row (Id above zero), the current
 * score and predicted death rate are first logged via SetOldLogAsync. Both are then replaced with
 * values parsed from the Score's JSON output and saved.
 */
using System.Text;
using System.Text.Json;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Utils.Converter;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using Lanronix.Clinical.Utils.Dto;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger
{
    public class PelodScoreLogger : ScoreLogger,IPelodScoreLogger
    {
        public PelodScoreLogger(SivitCareContext context, ICurrentUserSvc currentUserSvc) : base(context, currentUserSvc)
        {
        }
        
        public async Task AddScoreLog(ApacheScore entity, Score score)
        {
            if (entity.Id > 0)
            {
                await SetOldLogAsync((int)ApacheScoreEnum.Pelod, entity.Pelod, entity.Id);
                await SetOldLogAsync((int)ApacheScoreEnum.PelodBeklenenOlumOrani, entity.PelodBeklenenOlumOrani, entity.Id);
            }
            
            // Unlike the other loggers, the score comes from OutData rather than score.Skor; a
            // JSON null sets both fields to null.
            var scoreList = JsonSerializer.Deserialize<PelodResultDto>(Encoding.UTF8.GetString(score.OutData),
                new JsonSerializerOptions {PropertyNameCaseInsensitive = true});
            entity.Pelod = scoreList?.PelodScore;
            entity.PelodBeklenenOlumOrani = scoreList?.PredictedDeathRate.ConvertTo<float>();
            await Context.SaveChangesAsync();
        }
    }
}
