/*
 * Serves dashboard figures for one inpatient stay: the latest doctor and nurse notes, an MDRD eGFR
 * from the latest serum creatinine, and one day's intake and output totals. Each method queries
 * the EF context inherited from the base service and wraps its answer in a StatusDto. It sets
 * NotFound when no record matches the protocol number, and NoContent when the needed data is
 * absent or cannot be parsed. Note lookups go to the injected note services, and the eGFR formula
 * goes to a calculator that words its warnings through the clinical localizer. The Apache method
 * is marked obsolete with error set to true, so calls to it do not compile.
 */
#nullable enable
using System.Net;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.Clinical.Utils;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class DashboardSvc:BaseSvc, IDashboardSvc
{
    private readonly IDoctorNoteSvc _doctorNoteSvc;
    private readonly INurseEvaluationSvc _nurseEvaluationSvc;
    /// <summary>
    /// Passed to the GFR calculator so its warnings come from the clinical resource rather than
    /// this service's own.
    /// </summary>
    private readonly IStringLocalizer<ClinicalResource> _clinicLocalizer;

    public DashboardSvc( SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IDoctorNoteSvc doctorNoteSvc, INurseEvaluationSvc nurseEvaluationSvc, IStringLocalizer<ClinicalResource> clinicLocalizer) : base(context, localizer, currentUserSvc)
    {
        _doctorNoteSvc = doctorNoteSvc;
        _nurseEvaluationSvc = nurseEvaluationSvc;
        _clinicLocalizer = clinicLocalizer;
    }

    [Obsolete("Use ScoreSvc - Apache Calculate instead",true)]
    public async Task<StatusDto<ApacheScoreRes>> ApacheScoreAsync(int onkayitId)
    {
        var result = new StatusDto<ApacheScoreRes>
        {
            Result = await _context.ApacheScore
                .Where(w => w.OnkayitId == onkayitId)
                .Select(s => new ApacheScoreRes
                {
                    Score = s.Skor ?? 0,
                    ExpectedRate = s.BeklenenOran ?? 0,
                    EuroScore = s.Euroscore ?? 0
                }).FirstOrDefaultAsync()
        };
        // No ApacheScore row for that id yields NoContent instead of a null result with the
        // default status.
        return result.Result is null ? result.Set(HttpStatusCode.NoContent) : result;
    }

    public async Task<StatusDto<DoctorAndNurseLastNoteDto>> DoctorAndNurseLastNote(int protocolNo)
    {
        var status = new StatusDto<DoctorAndNurseLastNoteDto>();
        
        // Only rows whose YatPol is "Y" match. FirstOrDefaultAsync on an int projection gives 0
        // when nothing matches, which the check below treats as not found.
        var preRegisterId = await _context.Onkayit.Where(w => w.YatPol == "Y" && w.YprotokolNo == protocolNo)
            .Select(s => s.Id)
            .FirstOrDefaultAsync();
        if (preRegisterId == 0)
        {
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", protocolNo]);
        }

        // The doctor note is looked up by the pre-registration id and the nurse note by protocol
        // number. The two calls are awaited one after the other.
        status.Result = new DoctorAndNurseLastNoteDto
        {
            DoctorNote = await _doctorNoteSvc.GetLastAsync(preRegisterId),
            NurseNote = await _nurseEvaluationSvc.GetLastAsync(protocolNo)
        };

        return status;
    }

    /// <summary>
    /// Son serum kreatinin (LOINC 2160-0) sonucu, yaş ve cinsiyetle MDRD eGFR.
    /// </summary>
    public async Task<StatusDto<double>> EgfrAsync(int protocolNo)
    {
        var status = new StatusDto<double>();

        var patient = await _context.Onkayit.Where(w => w.YatPol == "Y" && w.YprotokolNo == protocolNo)
            .Join(_context.KimlikBilgi, o => o.KimlikNo, k => k.Id, (o, k) => new { o.Id, k.DogumTarihi, k.Cinsiyet })
            .FirstOrDefaultAsync();
        if (patient == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", protocolNo]);

        var creatinine = await _context.YbIzlemGecmis
            .Where(w => w.OnkayitId == patient.Id && w.IzlemTanim.LoincCode == CreatinineLoincCode)
            .OrderByDescending(o => o.Zaman)
            .Select(s => s.Deger)
            .FirstOrDefaultAsync();
        // Commas become dots so a value such as "1,2" parses as 1.2 under the invariant culture. A
        // null or unparsable creatinine value, or a missing birth date, returns NoContent.
        if (!double.TryParse(creatinine?.Replace(',', '.'), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out var serumCreatinine) || patient.DogumTarihi == null)
            return status.Set(HttpStatusCode.NoContent);

        var age = patient.DogumTarihi.Value.AgeCalculate(DateTime.Today);
        var result = GfrMdrdCalculator.Calculate(new GfrInputDto
        {
            SerumCreatinine = serumCreatinine,
            Age = age,
            Gender = patient.Cinsiyet == "K" ? Gender.Female : Gender.Male
        }, _clinicLocalizer);

        // Any warning turns the call into BadRequest with the warnings joined by ", ", and the
        // computed Gfr is not returned.
        if (result.Warnings.Any())
            return status.Set(HttpStatusCode.BadRequest, string.Join(", ", result.Warnings));

        status.Result = result.Gfr;
        return status;
    }

    /// <summary>
    /// Günün aldığı-çıkardığı (IO tipindeki izlem tanımları) toplamları ve dengesi.
    /// Tanım adı çıkış (idrar, dren, drenaj, kusma, çıkış) bildiriyorsa çıkış, enteral ise enteral ve alınan sayılır.
    /// </summary>
    public async Task<StatusDto<IntakeOutputRes>> IntakeOutputAsync(int protocolNo, DateTime date)
    {
        var status = new StatusDto<IntakeOutputRes>();
        // A half-open range covers one calendar day: a date at 14:30 gives midnight of that day up
        // to, but not including, the next midnight.
        var start = date.Date;
        var end = start.AddDays(1);

        var values = await _context.YbIzlemGecmis
            .Where(w => w.ProtokolNo == protocolNo && w.YatPol == "Y" && w.Zaman >= start && w.Zaman < end &&
                        w.IzlemTanim.Tip == VitalType.Io)
            .Select(s => new { s.IzlemTanim.Adi, s.Deger })
            .ToListAsync();

        var result = new IntakeOutputRes();
        foreach (var value in values)
        {
            // Entries whose value does not parse are skipped and count toward nothing.
            if (!double.TryParse(value.Deger?.Replace(',', '.'), System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture, out var amount))
                continue;

            // Turkish lowercasing maps "I" to "ı" and "İ" to "i", so names in capitals still match
            // words like "çıkış".
            var name = (value.Adi ?? string.Empty).ToLower(new System.Globalization.CultureInfo("tr-TR"));
            // Each entry is rounded before summing, and Math.Round defaults to round-half-to-even:
            // 2.5 gives 2 and 3.5 gives 4.
            var ml = (int)Math.Round(amount);
            // This is a substring match, so "dren" also catches "drenaj". Every non-output entry
            // counts as intake, and enteral is a subset of intake, not a separate total.
            if (OutputWords.Any(name.Contains))
            {
                result.Output += ml;
            }
            else
            {
                result.Intake += ml;
                if (name.Contains("enteral"))
                    result.Enteral += ml;
            }
        }

        // A positive balance means intake exceeded output: 1500 in and 900 out gives 600.
        result.Balance = result.Intake - result.Output;
        status.Result = result;
        return status;
    }

    private const string CreatinineLoincCode = "2160-0";
    /// <summary>
    /// Kept in lowercase because names are lowered before they are compared.
    /// </summary>
    private static readonly string[] OutputWords = { "idrar", "dren", "kusma", "çıkış", "çıkan", "gaita", "output" };
}
