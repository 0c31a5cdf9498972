/*
 * Handles nursing care plan rows (HsbPlan) linked to a pre-registration by overriding the hooks of
 * the generic CrudSvc base for table access, add validation, audit stamping, mapping and deletion.
 * Reads project each row through ToDto, which also looks up the diagnosis name and the recording
 * user's name inside the same query. Writes stamp the session, institution, user and time from the
 * current user service. Cloning copies an existing plan's column values into a new row and resets
 * its key and audit fields before saving.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Ef;
using System.Net;
using System.Linq.Expressions;

namespace Lanronix.SivitCare.Api.Services;

public class NursingCarePlanSvc : CrudSvc<HsbPlan, NursingCarePlanRes, NursingCarePlanReq>, INursingCarePlanSvc
{
    public NursingCarePlanSvc(SivitCareContext context,
        IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) :
        base(context, localizer, currentUserSvc)
    {
    }

    protected override DbSet<HsbPlan> Table => _context.HsbPlan;

    public async Task<StatusDto<IEnumerable<NursingCarePlanRes>>> GetAllAsync(int preRegisterId)
    {
        StatusDto<IEnumerable<NursingCarePlanRes>> status = new();
        // Filters by pre-registration id; an empty list is still set as Result, and the status
        // becomes NoContent.
        var result =  status.Result = await _context.HsbPlan.Where(w => w.OnkayitId == preRegisterId)
            .Select(ToDto()).ToListAsync();
        if (!result.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    public async Task<StatusDto<NursingCarePlanRes>> CloneAsync(NursingHbysPlaningCloneReq req)
    {
        var oldEntity = await Table.FirstOrDefaultAsync(f => f.Id == req.OrderId);

        if (oldEntity is null)
        {
            return new StatusDto<NursingCarePlanRes>()
                .Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "OrderId"]);
        }

        // The cloned CurrentValues is a snapshot, so SetValues below copies every property,
        // including the key, onto the new entity.
        var values = _context.Entry(oldEntity).CurrentValues.Clone();

        HsbPlan newEntity = new HsbPlan();

        _context.Entry(newEntity).CurrentValues.SetValues(values);

        // Resetting Id keeps the source row's key off the insert.
        newEntity.Id = 0;
        newEntity.OturumKodu = _currentUserSvc.Sid;
        newEntity.TransactionDate = DateTime.Now;
        // Only the evaluation date comes from the request; all other plan fields keep the source
        // plan's values.
        newEntity.DegerlendirmeTarihi = req.Date;
        newEntity.TransactionByUser = _currentUserSvc.UserId;

        await Table.AddAsync(newEntity);
        await _context.SaveChangesAsync();

        // Reloads through GetByIdAsync after saving so the response is built with ToDto's
        // looked-up names.
        return await GetByIdAsync(newEntity.Id);
    }

    protected override async Task AddValidAsync(StatusDto<NursingCarePlanRes> status, NursingCarePlanReq dto)
    {
        // Sets NotFound on the status when no pre-registration row has the requested id.
        if (!await _context.Onkayit.AnyAsync(a => a.Id == dto.PreRegisterId))
        {
            status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "PreRegisterId"]);
        }
    }

    protected override void AddOtherProperty(HsbPlan entity)
    {
        base.AddOtherProperty(entity);
        // Audit fields are assigned after the base call, so these values win over anything the
        // base sets.
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.SabitKurumId = _currentUserSvc.InstutionId;
        entity.TransactionByUser = _currentUserSvc.UserId;
        entity.TransactionDate = DateTime.Now;
    }

    protected override void Delete(ref HsbPlan entity)
    {
        _context.HsbPlan.Remove(entity);
    }

    protected override void ToEntity(ref HsbPlan entity, NursingCarePlanReq dto)
    {
        entity.Degerlendirme = dto.Evaluation;
        entity.Hedefbeklenensonuc = dto.ExpectedResult;
        entity.Hemsirelikproblemleri = dto.NursingProblems;
        entity.DegerlendirmeTarihi = dto.EvaluationDate;
        entity.HemsireFaliyet = dto.NurseActivity;
        entity.OnkayitId = dto.PreRegisterId;
        entity.TaniKodu = dto.DiagnosisId;
    }

    protected override Expression<Func<HsbPlan, NursingCarePlanRes>> ToDto()
    {
        // Null TaniKodu gives DiagnosisId 0 and a null DiagnosisName. A missing
        // DegerlendirmeTarihi falls back to TransactionDate, so a plan saved at 10:00 with no
        // evaluation date reports 10:00.
        return plan => new NursingCarePlanRes()
        {
            Date = plan.TransactionDate,
            Evaluation = plan.Degerlendirme,
            Id = plan.Id,
            DiagnosisId = plan.TaniKodu ?? 0,
            DiagnosisName = _context.TaniNanda.Where(w => w.Id == plan.TaniKodu).Select(s => s.Adi)
                .FirstOrDefault(),
            EvaluationDate = plan.DegerlendirmeTarihi.GetValueOrDefault(plan.TransactionDate),
            ExpectedResult = plan.Hedefbeklenensonuc,
            NurseActivity = plan.HemsireFaliyet,
            NursingProblems = plan.Hemsirelikproblemleri,
            PreRegisterId = plan.OnkayitId.GetValueOrDefault(),
            User = _context.Kullanicilar.Where(w => w.Id == plan.TransactionByUser).Select(s => s.AdSoyad)
                .FirstOrDefault()
        };
    }
}
