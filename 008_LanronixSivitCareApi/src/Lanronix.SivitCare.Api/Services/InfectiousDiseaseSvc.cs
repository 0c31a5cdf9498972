/*
 * Manages infectious disease notification records on top of a generic CRUD base service. It lists
 * a patient's visible records, fills the creation fields from the linked pre-registration row and
 * the current user, and soft-deletes by setting Goster to -1. A null Goster marks a visible
 * record, and every query here filters on that. Deletion is refused while the pre-registration
 * still has a related diagnosis or another visible record.
 */
using System.Linq.Expressions;
using System.Net;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class InfectiousDiseaseSvc : CrudSvc<BulasiciHastalik, InfectiousDiseaseRes, InfectiousDiseaseReq>, IInfectiousDiseaseSvc
{
    public InfectiousDiseaseSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context,
        localizer, currentUserSvc)
    {
    }

    protected override DbSet<Ef.Entities.BulasiciHastalik> Table => _context.BulasiciHastalik;

    /// <summary>
    /// Matches KimlikNo against patientId, keeps only records whose Goster is null, and orders them
    /// newest first by IslemTarihi. An empty list is still returned as Result, with the status set
    /// to NoContent.
    /// </summary>
    public async Task<StatusDto<IEnumerable<InfectiousDiseaseRes>>> GetAllAsync(int patientId)
    {
        StatusDto<IEnumerable<InfectiousDiseaseRes>> status = new();

        status.Result = await _context.BulasiciHastalik
            .Where(w => w.KimlikNo == patientId && w.Goster == null)
            .OrderByDescending(d => d.IslemTarihi)
            .Select(ToDto())
            .ToListAsync();

        if (!status.Result.Any()) status.Set(HttpStatusCode.NoContent);

        return status;
    }

    protected override void AddOtherProperty(BulasiciHastalik entity)
    {
        // Stamped with the server's local time, which is the value GetAllAsync sorts on.
        entity.IslemTarihi = DateTime.Now;

        // Copies patient identity, protocol and YatPol from the pre-registration row. If no row
        // matches OnkayitId, these fields are left as they were. A null uploaded protocol is
        // stored as 0.
        var onayit = _context.Onkayit.Where(w => w.Id == entity.OnkayitId)
            .Select(s => new
            {
                s.KimlikNo,
                ProtokolNo = s.YuklenenProtokol,
                s.YatPol
            })
            .FirstOrDefault();

        if (onayit != null)
        {
            entity.KimlikNo = onayit.KimlikNo;
            entity.ProtokolNo = onayit.ProtokolNo ?? 0;
            entity.YatPol = onayit.YatPol;
        }

        entity.IslemYapan = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
        // Goster is reset to null so the new record is visible to GetAllAsync, whatever the
        // incoming entity held.
        entity.Turu = -1;
        entity.Goster = null;

        base.AddOtherProperty(entity);
    }

    protected override Task AddValidAsync(StatusDto<InfectiousDiseaseRes> status, InfectiousDiseaseReq dto)
    {
        // Adding performs no checks of its own.
        return Task.CompletedTask;
    }

    protected override void Delete(ref BulasiciHastalik entity)
    {
        // The row is kept and only flagged, so later queries filtering on a null Goster no longer
        // return it.
        entity.Goster = -1;
    }

    protected override async Task<bool> DeleteValid(StatusDto status, BulasiciHastalik entity)
    {
        var isInfectiousDiagnosis = await IsInfectiousDiagnosis(entity.OnkayitId, entity.Id);

        // Returns the IsSuccess of the status after BadRequest and the localized message are set,
        // so the base checks are skipped.
        if (isInfectiousDiagnosis) return status.Set(HttpStatusCode.BadRequest, _localizer["FirstClearTheDiagnosisOfInfectiousDisease"]).IsSuccess;

        return await base.DeleteValid(status, entity);
    }

    /// <summary>
    /// Both queries run synchronously, and the result is wrapped in a completed task. Because
    /// &amp;&amp; binds tighter than ||, a non-positive preRegisterId skips only the TahlilBilgi
    /// query, and the BulasiciHastalik query still runs. The projections do not change what Any
    /// sees. Example: records 5 and 7, both visible on pre-registration 10, block deleting record
    /// 5.
    /// </summary>
    private Task<bool> IsInfectiousDiagnosis(int preRegisterId, int id)
    {
        var isInfectiousDiagnosis = preRegisterId > 0 &&
                                    _context.TahlilBilgi
                                        .Where(w => w.OnkayitId == preRegisterId
                                                    && w.Goster == null
                                                    && w.Cins == 'A'
                                                    && w.Asi == 1
                                                    && (w.AsiAciklama == null || w.TaniKodu == null))
                                        .Select(s => new
                                        {
                                            s.KimlikNo,
                                            s.YuklenenProtokol,
                                            s.Asi,
                                            s.TaniKodu,
                                            s.AsiAciklama
                                        })
                                        .Any()
                                    ||
                                    _context.BulasiciHastalik
                                        .Where(w => w.Goster == null && w.OnkayitId == preRegisterId && w.Id != id)
                                        .Select(s => new
                                        {
                                            s.KimlikNo,
                                            s.ProtokolNo,
                                            s.TaniKodu
                                        }).Any();

        return Task.FromResult(isInfectiousDiagnosis);
    }

    protected override void ToEntity(ref BulasiciHastalik entity, InfectiousDiseaseReq dto)
    {
        entity.OnkayitId = dto.PreRegisterId;
        entity.BelirtininBasladigiTarih = dto.StartDate;
        entity.VakaTipi = dto.CaseType;
        // CaseStatus 0 is stored as "Sağ" and any other value as "Ölü". Since ToDto maps "Sağ" to
        // 0 and anything else to 1, a request with 2 reads back as 1.
        entity.VakaDurumu = dto.CaseStatus == 0 ? "Sağ" : "Ölü";
        entity.BildirimNotu = dto.Note;
        entity.TaniKodu = dto.DiagnosisCode;
    }

    protected override Expression<Func<BulasiciHastalik, InfectiousDiseaseRes>> ToDto()
    {
        // Kept as an expression so queries can project with it. DiagnosisName and User come from
        // subqueries and are null when no ICD-10 code or user matches. Approved is true only for
        // "T", and a null VakaTipi becomes 0.
        return i => new InfectiousDiseaseRes()
        {
            Id = i.Id,
            Approved = i.Onay == "T",
            Note = i.BildirimNotu,
            CaseStatus = i.VakaDurumu == "Sağ" ? 0 : 1,
            CaseType = i.VakaTipi ?? 0,
            DiagnosisCode = i.TaniKodu,
            DiagnosisName = _context.Icd10.Where(w => w.Kod == i.TaniKodu).Select(s => s.Aciklama).FirstOrDefault(),
            StartDate = i.BelirtininBasladigiTarih,
            PreRegisterId = i.OnkayitId,
            RecordDate = i.IslemTarihi,
            User = _context.Kullanicilar.Where(w => w.Id == i.IslemYapan).Select(s => s.AdSoyad).FirstOrDefault()
        };
    }
}
