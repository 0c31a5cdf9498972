/*
 * Records a SAPS II result on an ApacheScore. A saved row first has its old Saps2 and extended
 * values logged as history types 4 and 5. The new Saps2 comes from the score's Skor, and the
 * extended value comes from the expected mortality rate in the OutData JSON.
 */
using System.Text.Json;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger
{
    public class SapsScoreLogger : ScoreLogger, ISapsScoreLogger
    {
        public SapsScoreLogger(SivitCareContext context, ICurrentUserSvc currentUserSvc) : base(context, currentUserSvc)
        {
        }

        public async Task AddScoreLog(ApacheScore entity, Score score)
        {
            if (entity.Id > 0)
            {
                await SetOldLogAsync(4, entity.Saps2, entity.Id);
                await SetOldLogAsync(5, entity.Saps2Genisletilmis, entity.Id);
            }

            SapsResultDto data = JsonSerializer.Deserialize<SapsResultDto>(System.Text.Encoding.UTF8.GetString(score.OutData), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            // Unlike the PRISM logger, the main value comes from score.Skor, not from the JSON.
            // The JSON only supplies the mortality rate.
            entity.Saps2 = score.Skor;
            entity.Saps2Genisletilmis = data?.ExpectedMortalityRate.ConvertTo<float>();
            await Context.SaveChangesAsync();
        }
    }
}
