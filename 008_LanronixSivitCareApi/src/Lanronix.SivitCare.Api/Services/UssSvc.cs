/*
 * Reads registration records that match fixed filters (movement type 0, unit code 54, arrival type
 * other than 4, receiving unit name containing "Yoğun") into UssDataDto objects, then fills each
 * object with data from other services and tables. GetAllAsync projects all records in one query
 * and then runs seven enrichment steps per record, one after another. Each step writes its own
 * fields on the same DTO. A step that gets an unsuccessful response or no data returns early and
 * leaves its fields at their defaults. Stored score JSON is deserialized into result DTOs, and GCS
 * components are mapped from enum values to points.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Model.Dto.Uss;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;
using LanroNix.Model.Dto;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services;

/// <summary>
///     Sağlık bakanlığı uss sistemi .NET tarafından bilgi almak
///     için hazırlanan servisleri barındırır
/// </summary>
public class UssSvc : Base.BaseSvc, IUssSvc
{
    /// <summary>
    /// Services used by the enrichment steps. Ventilation and DrainAndCatheter query the inherited
    /// _context directly instead.
    /// </summary>
    private readonly IDashboardSvc _dashboardSvc;
    private readonly IDoctorNoteSvc _doctorNoteSvc;
    private readonly ILatestValuesSvc _latestValuesSvc;
    private readonly IScoreSvc _scoreSvc;

    /// <summary>
    ///     Sağlık bakanlığı uss sistemi .NET tarafından bilgi almak
    ///     için hazırlanan servisleri barındırır
    /// </summary>
    public UssSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc, IDoctorNoteSvc doctorNoteSvc,
        IDashboardSvc dashboardSvc, ILatestValuesSvc latestValuesSvc,
        IScoreSvc scoreSvc) : base(context, localizer, currentUserSvc)
    {
        _doctorNoteSvc = doctorNoteSvc;
        _dashboardSvc = dashboardSvc;
        _latestValuesSvc = latestValuesSvc;
        _scoreSvc = scoreSvc;
    }

    /// <summary>
    /// Returns Success even when no record matches, with an empty list. The steps are awaited one
    /// by one rather than run concurrently. Ventilation and DrainAndCatheter both use the same
    /// DbContext, and EF Core rejects overlapping operations on one context. Because each step
    /// writes separate fields, their order does not change the result.
    /// </summary>
    public async Task<StatusDto<IEnumerable<UssDataDto>>> GetAllAsync()
    {
        // AsNoTracking fits here because the rows are only projected into DTOs and never saved.
        // The null check comes before Contains so that rows with no receiving unit name are
        // excluded explicitly.
        var result = await _context.HastaKayitIslemRecord.AsNoTracking()
            .Where(w => w.HareketTuru == 0 &&
                        w.BirimKodu == 54 &&
                        w.HastaGelisTuru != 4 &&
                        (w.TarafindanHizmetAlanAd != null && w.TarafindanHizmetAlanAd.Contains("Yoğun")))
            .Select(s => new UssDataDto
            {
                VisitId = s.OnKayitId,
                RegisteredDate = s.Tarih,
                ProtocolNo = s.ProtokolNo,
                Barkod = s.Barkod,
                SendingUnitName = s.GonderenBirimAdi,
                ServiceUnitName = s.HizmetBirimAdi,
                ReceivingUnitName = s.TarafindanHizmetAlanAd,
                LocationUnitName = s.YatanBirimAdi,
                PayerGroup = s.YatisAboRtmAdi,
                BaseReason = s.HastaNedeniAdi,
                Diagnosis = s.TaniAdi,
                TransferResult = s.IlkSonuc,
                AdmissionDate = s.HizmetBaslamaTarihi,
                DischargeDate = s.HizmetBitisTarihi
            }).ToListAsync();

        foreach (var r in result)
        {
            await IsProgressSelection(r);
            await IntakeOutput(r);
            await NutritionCode(r);
            await Score(r);
            await Ventilation(r);
            await DrainAndCatheter(r);
            await LatestVitalsValues(r);
        }

        return StatusDto<IEnumerable<UssDataDto>>.Success(result);
    }

    private async Task IsProgressSelection(UssDataDto data)
    {
        var resDoctorNoteSvc = await _doctorNoteSvc.GetAllAsync(data.VisitId);
        // If the call fails or returns no notes, every flag keeps its default. Otherwise each flag
        // is true when at least one note sets it. For example, with two notes where only one has
        // IsSepsis, IsSepsis is true.
        if (!resDoctorNoteSvc.IsSuccess || !resDoctorNoteSvc.Result.Any()) return;

        data.IsSepsis = resDoctorNoteSvc.Result.Any(note => note.IsSepsis);
        data.IsSeptic = resDoctorNoteSvc.Result.Any(note => note.IsSeptic);
        data.IsArds = resDoctorNoteSvc.Result.Any(note => note.IsArds);
        data.IsEcmo = resDoctorNoteSvc.Result.Any(note => note.IsEcmo);
        data.IsHemodialysis = resDoctorNoteSvc.Result.Any(note => note.IsHemodialysis);
        data.IsVip = resDoctorNoteSvc.Result.Any(note => note.IsVip);
    }

    private async Task IntakeOutput(UssDataDto data)
    {
        // The balance is requested by protocol number, using the server's local current time as
        // the reference date. A failed call leaves BalanceValue untouched. A successful call with
        // a null result sets it to 0.
        var resDashboardSvc = await _dashboardSvc.IntakeOutputAsync(data.ProtocolNo, DateTime.Now);
        if (!resDashboardSvc.IsSuccess) return;

        data.BalanceValue = resDashboardSvc.Result?.Balance ?? 0;
    }

    private async Task LatestVitalsValues(UssDataDto data)
    {
        var resLastValuesSvc = await _latestValuesSvc.GetLastVitalValuesAsync(data.VisitId);
        if (!resLastValuesSvc.IsSuccess || !resLastValuesSvc.Result.Any()) return;

        // The results are materialized once, so the many FirstOrDefault lookups below all scan the
        // same list.
        var doneResult = resLastValuesSvc.Result.ToList();

        #region VENTILATOR

        // Each vitals list holds exactly one entry, built from the first value found for each
        // type. The cast binds tighter than ??, so a missing type passes a boxed 0 to ConvertTo
        // and the field becomes 0, not null.
        data.Ventilator = new List<UssVentilatorDto>(1)
        {
            new()
            {
                Vt = TypeConverter.ConvertTo<int>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.TidalVolume)?.Value ?? 0),
                Fio2 = TypeConverter.ConvertTo<int>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.Fio2)?.Value ?? 0),
                Frequency = TypeConverter.ConvertTo<int>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.RespirationRate)?.Value ?? 0),
                Peak = TypeConverter.ConvertTo<int>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.Peak)?.Value ?? 0),
                Peep = TypeConverter.ConvertTo<int>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.Peep)?.Value ?? 0)
            }
        };

        #endregion

        #region KAN GAZI

        data.BloodGas = new List<UssBloodGasDto>(1)
        {
            new()
            {
                // Blood gas fields fall back to 0m, so a missing value converts to a decimal zero.
                Glucose = TypeConverter.ConvertTo<decimal>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.Glucose)?.Value ?? 0m),
                Hco3 = TypeConverter.ConvertTo<decimal>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.Hco3)?.Value ?? 0m),
                Lactate = TypeConverter.ConvertTo<decimal>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.Lactate)?.Value ?? 0m),
                Ph = TypeConverter.ConvertTo<decimal>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.Ph)?.Value ?? 0m),
                PaCo2 = TypeConverter.ConvertTo<decimal>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.PaCo2)?.Value ?? 0m),
                PaO2 = TypeConverter.ConvertTo<decimal>((object)doneResult.FirstOrDefault(w =>
                    w.Type == VitalDefType.PaO2)?.Value ?? 0m)
            }
        };

        #endregion

        #region MONİTOR

        data.Monitor = new List<UssMonitorDto>(1)
        {
            new()
            {
                // Heart rate, SpO2 and central venous pressure are converted to int. The pressures
                // and temperature are converted to decimal.
                Abpd = TypeConverter.ConvertTo<decimal>((object)doneResult
                    .FirstOrDefault(w => w.Type == VitalDefType.Abpd)?.Value ?? 0m),
                Abps = TypeConverter.ConvertTo<decimal>((object)doneResult
                    .FirstOrDefault(w => w.Type == VitalDefType.Abps)?.Value ?? 0m),
                Hr = TypeConverter.ConvertTo<int>((object)doneResult
                    .FirstOrDefault(w => w.Type == VitalDefType.HeartRate)?.Value ?? 0),
                Ibpd = TypeConverter.ConvertTo<decimal>((object)doneResult
                    .FirstOrDefault(w => w.Type == VitalDefType.Ibpd)?.Value ?? 0m),
                Ibps = TypeConverter.ConvertTo<decimal>((object)doneResult
                    .FirstOrDefault(w => w.Type == VitalDefType.Ibps)?.Value ?? 0m),
                Spo2 = TypeConverter.ConvertTo<int>((object)doneResult
                    .FirstOrDefault(w => w.Type == VitalDefType.Spo2)?.Value ?? 0),
                Temp = TypeConverter.ConvertTo<decimal>((object)doneResult
                    .FirstOrDefault(w => w.Type == VitalDefType.Temperature)?.Value ?? 0m),
                CentralVenousPressure = TypeConverter.ConvertTo<int>((object)doneResult
                    .FirstOrDefault(w => w.Type == VitalDefType.CentralVenousPressure)?.Value ?? 0)
            }
        };

        #endregion
    }

    private async Task NutritionCode(UssDataDto data)
    {
        // A null, empty or whitespace value leaves NutritionCode unchanged. Any other string is
        // converted to int, so "3" becomes 3.
        var resLatestValue = await _latestValuesSvc.GetLastValueAsync(data.VisitId, LatestValueType.Nutrition);
        if (string.IsNullOrWhiteSpace(resLatestValue))
        {
            return;
        }

        data.NutritionCode = TypeConverter.ConvertTo<int>(resLatestValue);
    }

    private async Task Score(UssDataDto data)
    {
        // One call fetches all four score types. If it fails or returns nothing, none of the score
        // lists are set.
        var resScore = await _scoreSvc.GetScoresAsync(data.VisitId, ScoreType.Apache, ScoreType.Glasgow, ScoreType.Sofa, ScoreType.Saps);
        if (!resScore.IsSuccess || !resScore.Result.Any()) return;

        // The results are split by ScoreType. A handler that receives an empty subset returns
        // early and leaves its list unset.
        var scores = resScore.Result.ToList();
        ApacheScore(data, scores.Where(w => w.ScoreType == ScoreType.Apache).ToList());
        GcsScore(data, scores.Where(w => w.ScoreType == ScoreType.Glasgow).ToList());
        SofaScore(data, scores.Where(w => w.ScoreType == ScoreType.Sofa).ToList());
        SapsScore(data, scores.Where(w => w.ScoreType == ScoreType.Saps).ToList());
    }

    private static void ApacheScore(UssDataDto data, IReadOnlyCollection<ScoreRes> scores)
    {
        if (!scores.Any()) return;

        // OutData is deserialized twice per score, once for each mortality field. Apache entries
        // keep every stored score, each with its date.
        data.Apache = scores.Select(s => new UssApacheDto
        {
            Date = s.Date,
            Score = TypeConverter.ConvertTo<int>(s.Score),
            ExpectedMortality = JsonScore<ApacheResultDto>(s.OutData).ExpectedMortality,
            FExpectedMortality = JsonScore<ApacheResultDto>(s.OutData).FExpectedMortality
        }).ToList();
    }

    private static void GcsScore(UssDataDto data, IReadOnlyCollection<ScoreRes> scores)
    {
        if (!scores.Any()) return;

        // GCS entries carry no date or total. Each component is read from the stored input JSON
        // and turned into points. For example, the values for Spontaneously, Oriented and
        // ObeysCommands give 4, 5 and 6.
        data.Gcs = scores.Select(s => new UssGcsDto
        {
            Eye = CalcEyeResponse(JsonScore<GlasgowInputDto>(s.InData).EyeRespone),
            Motor = CalcMotorResponse(JsonScore<GlasgowInputDto>(s.InData).MotorResponse),
            Verbal = CalcVerbalResponse(JsonScore<GlasgowInputDto>(s.InData).VerbalResponse)
        }).ToList();
    }

    private static void SofaScore(UssDataDto data, IReadOnlyCollection<ScoreRes> scores)
    {
        if (!scores.Any()) return;

        // SOFA stores the expected mortality range from the result JSON in the ExpectedMortality
        // field.
        data.Sofa = scores.Select(s => new UssSofaDto
        {
            Date = s.Date,
            Score = TypeConverter.ConvertTo<int>(s.Score),
            ExpectedMortality = JsonScore<SofaResultDto>(s.OutData).ExpectedMortalityRange
        }).ToList();
    }

    private static void SapsScore(UssDataDto data, IReadOnlyCollection<ScoreRes> scores)
    {
        if (!scores.Any()) return;

        // Like Apache, the SAPS handler deserializes OutData once for each extra field it reads.
        data.Saps = scores.Select(s => new UssSapsDto
        {
            Date = s.Date,
            Score = TypeConverter.ConvertTo<int>(s.Score),
            ExtendedSapsScore = JsonScore<SapsResultDto>(s.OutData).ExtendedSapsScore,
            ExpectedMortalityRate = JsonScore<SapsResultDto>(s.OutData).ExpectedMortalityRate
        }).ToList();
    }

    /// <summary>
    /// Property names are matched case-insensitively, so JSON keys do not need to match the DTO's
    /// casing. A new options instance is created on every call.
    /// </summary>
    private static T JsonScore<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true });

    private static int CalcEyeResponse(BestEyeRespone eye)
    {
        // Any value not listed falls to 1, which is the lowest eye point, so an unknown or
        // undefined enum value still gives a score.
        return eye switch
        {
            BestEyeRespone.Spontaneously => 4,
            BestEyeRespone.ToVerbalCommand => 3,
            BestEyeRespone.ToPain => 2,
            _ => 1
        };
    }

    private static int CalcVerbalResponse(BestVerbalResponse verbal)
    {
        // Verbal points run from 5 for Oriented down to 1 for anything not listed.
        return verbal switch
        {
            BestVerbalResponse.Oriented => 5,
            BestVerbalResponse.Confused => 4,
            BestVerbalResponse.InappropriateWords => 3,
            BestVerbalResponse.IncomprehensibleSounds => 2,
            _ => 1
        };
    }

    private static int CalcMotorResponse(BestMotorResponse motor)
    {
        // Motor points run from 6 for ObeysCommands down to 1 for anything not listed.
        return motor switch
        {
            BestMotorResponse.ObeysCommands => 6,
            BestMotorResponse.LocalizesPain => 5,
            BestMotorResponse.WithdrawalFromPain => 4,
            BestMotorResponse.FlexionToPain => 3,
            BestMotorResponse.ExtensionToPain => 2,
            _ => 1
        };
    }

    private async Task Ventilation(UssDataDto data)
    {
        // An inner join with device definitions keeps only ventilator devices attached to this
        // visit. If there are none, the list is empty rather than null.
        data.Ventilation = await (from hc in _context.YbHastaCihaz
            join ct in _context.YbCihazTanim on hc.CihazId equals ct.Id
            where hc.OnkayitId == data.VisitId && ct.CihazTuru == DeviceType.Ventilator
            select new UssVentilationDto
            {
                // A null method or connection date becomes the default value of its type. The
                // disconnection date stays nullable, so a null End can be told apart from a set
                // one.
                MethodCode = hc.VentilasyonYontemi.GetValueOrDefault(),
                Start = hc.BaglanmaTarihi.GetValueOrDefault(),
                End = hc.AyrilmaTarihi
            }).ToListAsync();
    }

    private async Task DrainAndCatheter(UssDataDto data)
    {
        // Only catheter and drain rows are loaded, with one query for both groups. They are
        // separated in memory below.
        var grp = new[] { InvasiveGroup.Catheter, InvasiveGroup.Drain };
        // A null Grup is replaced with InvasiveGroup.Date, which is not in grp, so rows without a
        // group are excluded.
        var rRes = await _context.Invasive
            .Where(a => a.ProtokolNo == data.ProtocolNo && grp.Contains(a.Grup ?? InvasiveGroup.Date))
            .ToListAsync();

        // The lifted comparison Girisim > 0 is false when Girisim is null. This drops null and
        // non-positive codes, so GetValueOrDefault never sees a null here.
        data.Catheter = rRes
            .Where(w => w.Grup == InvasiveGroup.Catheter && w.Girisim > 0)
            .Select(s => s.Girisim.GetValueOrDefault()).ToList();

        // Only one drain code is kept: the first matching row in the order the query returned
        // them. The result is null when no drain row has a positive code.
        data.DrainCode = rRes
            .Where(w => w.Grup == InvasiveGroup.Drain && w.Girisim > 0)
            .Select(s => s.Girisim).FirstOrDefault();

        // IsDrain is derived from DrainCode, so it is true exactly when a positive drain code was
        // found.
        data.IsDrain = data.DrainCode != null;
    }
}
