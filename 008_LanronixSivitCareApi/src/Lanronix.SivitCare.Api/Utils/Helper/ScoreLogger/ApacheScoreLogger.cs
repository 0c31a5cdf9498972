/*
 * Stores an APACHE score result on an ApacheScore row. When the row already exists (Id above
 * zero), the current score and both expected rates are first passed to SetOldLogAsync as history.
 * The new values are then copied from the Score and its JSON output and saved through the context
 * shared with the base class.
 */
using System.Text;
using System.Text.Json;
using Lanronix.Clinical.Utils.Dto;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Utils.Converter;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger
{
    public class ApacheScoreLogger : ScoreLogger, IApacheScoreLogger
    {

        public ApacheScoreLogger(SivitCareContext context, ICurrentUserSvc currentUserSvc) : base(context, currentUserSvc)
        {
        }
        
        public async Task AddScoreLog(ApacheScore entity, Score score)
        {
            if (entity.Id > 0)
            {
                // The current values are read as arguments here, before the assignments below
                // overwrite them.
                await SetOldLogAsync((int)ApacheScoreEnum.Apache, entity.Skor, entity.Id);
                await SetOldLogAsync((int)ApacheScoreEnum.BeklenenOran, entity.BeklenenOran, entity.Id);
                await SetOldLogAsync((int)ApacheScoreEnum.BeklenenOranDuzeltilmis, entity.BeklenenOranDuzeltilmis, entity.Id);
            }
            
            // OutData is UTF-8 JSON matched to ApacheResultDto with property names in any case; a
            // JSON null leaves both expected rates null.
            var scoreList = JsonSerializer.Deserialize<ApacheResultDto>(Encoding.UTF8.GetString(score.OutData),
                new JsonSerializerOptions {PropertyNameCaseInsensitive = true});

            entity.SepsisDurumu = score.SepsisStatus;
            entity.SeptikSok = score.SepticShock;
            entity.Skor = score.Skor;
            entity.BeklenenOran = scoreList?.ExpectedMortality.ConvertTo<float>();
            entity.BeklenenOranDuzeltilmis = scoreList?.FExpectedMortality.ConvertTo<float>();
            await Context.SaveChangesAsync();
        }
    }
}
