/*
 * Handles doctor notes that belong to a pre-registration record by overriding CrudSvc hooks for
 * validation, mapping and deletion. Reads project each row through ToDto inside the database
 * query, so the user-name lookup and flag checks become part of the query. Writes copy the request
 * into the entity with ToEntity, and AddOtherProperty then stamps session, user and type fields.
 * ClinicalNoteAsync builds a text template and fills its vital-sign placeholders with the latest
 * values supplied by IVitalSvc.
 */
using System.Linq.Expressions;
using System.Net;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Utils.Types;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;
public class DoctorNoteSvc : CrudSvc<DoctorNote, DoctorNoteDto, DoctorNoteReq>, IDoctorNoteSvc
{
    private readonly IProgramConstantsSvc _programConstantsSvc;
    private readonly IVitalSvc _vitalSvc;

    public DoctorNoteSvc(SivitCareContext context,
        IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc,
        IProgramConstantsSvc pSvc,
        IVitalSvc vitalSvc) : base(context, localizer, currentUserSvc)
    {
        _programConstantsSvc = pSvc;
        _vitalSvc = vitalSvc;
    }

    protected override DbSet<DoctorNote> Table => _context.DoctorNote;

    /// <summary>
    /// Sorting runs after projection, on the DTO Date, which comes from TransactionDate, so the
    /// newest note comes first. When nothing matches, the status is set to NoContent but Result
    /// still holds the empty list.
    /// </summary>
    public async Task<StatusDto<IEnumerable<DoctorNoteDto>>> GetAllAsync(int preRegisterId)
    {
        var st = new StatusDto<IEnumerable<DoctorNoteDto>>
        {
            Result = await _context.DoctorNote.Where(w => w.OnkayitId == preRegisterId).Select(ToDto())
                .OrderByDescending(o => o.Date).ToListAsync()
        };

        if (st.Result.Any() is false)
        {
            st.Set(HttpStatusCode.NoContent);
        }

        return st;
    }

    /// <summary>
    /// Uses the same filter and order as GetAllAsync and keeps only the newest note, or null when
    /// the pre-registration has none.
    /// </summary>
    public async Task<DoctorNoteDto?> GetLastAsync(int preRegisterId)
    {
        return await _context.DoctorNote.Where(w => w.OnkayitId == preRegisterId).Select(ToDto())
                .OrderByDescending(o => o.Date)
                .FirstOrDefaultAsync();
    }


    public async Task<StatusDto<string>> ClinicalNoteAsync(int preRegisterId)
    {
        StatusDto<string> st = new();

        string? note = await _programConstantsSvc.GetAsStringAsync("KLINIK_SEYIR_NOTU");

        // A missing or whitespace-only program constant falls back to the localized template.
        if (string.IsNullOrWhiteSpace(note))
        {
            note = _localizer["ClinicalNoteTemplate"];
        }

        // Only enum members whose name appears in braces in the template are collected, so vitals
        // are requested only for the placeholders actually used. If a template holds one such
        // placeholder, the list has one element; if it holds none, no vital lookup is made.
        var list = new EnumSet<VitalDefType>(true).GetList().Where(w => note.Contains("{" + w + "}")).ToList();
        if (list.Count > 0)
        {
            StatusDto<IEnumerable<LatestValueDto<VitalDefType>>>? latestValues = await _vitalSvc.GetLastVitalsValueAsync(preRegisterId, list);
            // Each returned value replaces its placeholder in turn, and placeholders with no
            // returned item stay in the text. If the status or its Result is null, note becomes
            // null and is returned as the Result.
            note = latestValues?.Result?.Aggregate(note, (current, item) => current.Replace("{" + item.Type + "}", item.Value));
        }

        st.Result = note;

        return st;
    }

    protected override async Task AddValidAsync(StatusDto<DoctorNoteDto> status, DoctorNoteReq dto)
    {
        //Onkayit var mi
        if (await _context.Onkayit.AnyAsync(a => a.Id == dto.PreRegisterId) is false)
        {
            // The NotFound status is set when no Onkayit row has the requested id.
            status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.PreRegisterId]);
        }
    }

    protected override void AddOtherProperty(DoctorNote entity)
    {
        base.AddOtherProperty(entity);
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.KayitEden = _currentUserSvc.UserId;
        entity.TransactionByUser = _currentUserSvc.UserId;
        // Every note created through this service is typed as DOCTOR, whatever the request holds.
        entity.Turu = DoctorNoteType.DOCTOR;
    }

    protected override void Delete(ref DoctorNote entity)
    {
        // Removes the row itself instead of marking it as deleted.
        Table.Remove(entity);
    }

    protected override void ToEntity(ref DoctorNote entity, DoctorNoteReq dto)
    {
        // A request without a date is stamped with the server's local time.
        entity.TransactionDate = dto.Date ?? DateTime.Now;
        entity.HastaNotu = dto.Note;
        entity.OnkayitId = dto.PreRegisterId;
        // The first six flags are stored as the strings "1" or "0" and the rest as the integers 1
        // or 0. ToDto reverses this by comparing with "1" or 1, so any other stored value reads as
        // false.
        entity.Evaluation = dto.IsEvaluated ? "1" : "0";
        entity.MedicalProblems = dto.HasMedicalProblems ? "1" : "0";
        entity.Subjective = dto.IsSubjective ? "1" : "0";
        entity.Objective = dto.IsObjective ? "1" : "0";
        entity.Assessment = dto.IsAssessment ? "1" : "0";
        entity.Intervention = dto.IsIntervention ? "1" : "0";
        entity.Vip = dto.IsVip ? 1 : 0;
        entity.Hemodializ = dto.IsHemodialysis ? 1 : 0;
        entity.Ekmo = dto.IsEcmo ? 1 : 0;
        entity.Sirs = dto.IsSirs ? 1 : 0;
        entity.Sepsis = dto.IsSepsis ? 1 : 0;
        entity.CiddiSeptik = dto.IsSevereSeptic ? 1 : 0;
        entity.Septik = dto.IsSeptic ? 1 : 0;
        entity.Ards = dto.IsArds ? 1 : 0;
        entity.EnfekteDurum = dto.IsEnfected ? 1 : 0;
    }

    protected override Expression<Func<DoctorNote, DoctorNoteDto>> ToDto()
    {
        // User is the name of the account in TransactionByUser, or null if no account matches. A
        // null OnkayitId maps to a PreRegisterId of 0.
        return note => new ()
        {
            Id = note.Id,
            Date = note.TransactionDate,
            Note = note.HastaNotu,
            PreRegisterId = note.OnkayitId.GetValueOrDefault(),
            User = _context.Kullanicilar.Where(w => w.Id == note.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault(),
            IsEvaluated = note.Evaluation == "1",
            HasMedicalProblems = note.MedicalProblems == "1",
            IsSubjective = note.Subjective == "1",
            IsObjective = note.Objective == "1",
            IsAssessment = note.Assessment == "1",
            IsIntervention = note.Intervention == "1",
            IsVip = note.Vip == 1,
            IsHemodialysis = note.Hemodializ == 1,
            IsEcmo = note.Ekmo == 1,
            IsSirs = note.Sirs == 1,
            IsSepsis = note.Sepsis == 1,
            IsSevereSeptic = note.CiddiSeptik == 1,
            IsSeptic = note.Septik == 1,
            IsArds = note.Ards == 1,
            IsEnfected = note.EnfekteDurum == 1
        };

    }
}
