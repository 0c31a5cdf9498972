/*
 * Records a SNAP II result on an ApacheScore. A saved row first has its old Snapii and Snappeii
 * logged as history types 8 and 9. Snapii then takes the score's Skor and Snappeii takes
 * SnapPe2Score from the OutData JSON.
 */
using System.Text;
using System.Text.Json;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger
{
    public class Snap2ScoreLogger : ScoreLogger, ISnap2ScoreLogger
    {
        public Snap2ScoreLogger(SivitCareContext context, ICurrentUserSvc currentUserSvc) : base(context, currentUserSvc)
        {
        }

        public async Task AddScoreLog(ApacheScore entity, Score score)
        {
            if (entity.Id > 0)
            {
                await SetOldLogAsync(8, entity.Snapii, entity.Id);
                await SetOldLogAsync(9, entity.Snappeii, entity.Id);
            }

            Snap2ResultLoggerDto data = JsonSerializer.Deserialize<Snap2ResultLoggerDto>(Encoding.UTF8.GetString(score.OutData), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            entity.Snapii = score.Skor;
            // If the JSON is the literal null, Snappeii becomes null while Snapii still gets Skor.
            entity.Snappeii = data?.SnapPe2Score;
            await Context.SaveChangesAsync();
        }

        /// <summary>
        /// Shape of the SNAP II result JSON. Only SnapPe2Score is read; Snap2Score and the
        /// mortality rate are not used.
        /// </summary>
        public class Snap2ResultLoggerDto
        {
            public int Snap2Score { get; set; }
            public int SnapPe2Score { get; set; }
            public double ExpectedMortalityRate { get; set; }
            public List<string> Warnings { get; set; }
        }
    }
}
