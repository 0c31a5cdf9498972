/*
 * Records a PRISM result on an ApacheScore. For a row that is already saved, it first logs the
 * current PRISM values as history entries of types 10 and 11. It then parses the score's OutData
 * JSON, writes the new score and expected mortality rate, and saves.
 */
using System.Text;
using System.Text.Json;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;

namespace Lanronix.SivitCare.Api.Utils.Helper.ScoreLogger;

public class PrismScoreLogger : ScoreLogger, IPrismScoreLogger
{
    public PrismScoreLogger(SivitCareContext context, ICurrentUserSvc currentUserSvc) : base(context, currentUserSvc)
    {
    }

    public async Task AddScoreLog(ApacheScore entity, Score score)
    {
        // Only a row with a positive Id has earlier values worth logging. History rows point to it
        // through that Id.
        if (entity.Id > 0)
        {
            await SetOldLogAsync(10, entity.Prism, entity.Id);
            await SetOldLogAsync(11, entity.PrismBeklnenOlumOrn, entity.Id);
        }

        string outData = Encoding.UTF8.GetString(score.OutData);
        // Case-insensitive matching lets a key such as "prismScore" fill PrismScore.
        PrismResultLoggerDto data = JsonSerializer.Deserialize<PrismResultLoggerDto>(outData, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

        // If OutData holds the JSON literal null, data is null and both fields are cleared.
        entity.Prism = data?.PrismScore;
        entity.PrismBeklnenOlumOrn = data?.ExpectedMortalityRate.ConvertTo<float>();
        await Context.SaveChangesAsync();
    }
}

/// <summary>
/// Shape of the PRISM result JSON. Only PrismScore and ExpectedMortalityRate are read here.
/// </summary>
public class PrismResultLoggerDto
{
    public int PrismScore { get; set; }
    public float ExpectedMortalityRate { get; set; }
    public float ExpectedMortalityRatePO { get; set; }
    public List<string> Warnings { get; set; }
}
