/*
 * Stores and reads fall-risk scale records in the ItakiOlcegiII table by overriding the hooks of
 * the CrudSvc base. Reads take the rows for one protocol number whose YatPol is "Y", newest first,
 * and map each one to a response. Writes copy the request's item scores onto the entity, total
 * them into Puan, and stamp the user, session and time. Protocol number and YatPol come from the
 * linked pre-registration row. After an insert, a job-rule assignment carrying the score is
 * created.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Net;

namespace Lanronix.SivitCare.Api.Services;

public class FallRiskScale2Svc : CrudSvc<FallRiskScale2, FallRiskScale2Res, FallRiskScale2Req>, IFallRiskScale2Svc
{
    private readonly IJobRuleAssignSvc _jobRuleAssignSvc;
    private readonly IFallRiskPrecautionsSvc _precautionsSvc;

    #region Constructor & Properties

    public FallRiskScale2Svc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc,
        IJobRuleAssignSvc jobRuleAssignSvc, IFallRiskPrecautionsSvc precautionsSvc) : base(context, localizer, currentUserSvc)
    {
        _jobRuleAssignSvc = jobRuleAssignSvc;
        _precautionsSvc = precautionsSvc;
    }

    protected override DbSet<FallRiskScale2> Table => _context.ItakiOlcegiII;

    #endregion

    #region Methods

    /// <summary>
    /// An empty list is still returned as Result, but the status is set to NoContent.
    /// </summary>
    public async Task<StatusDto<IEnumerable<FallRiskScale2Res>>> GetAllAsync(int protocolNo)
    {
        var status = new StatusDto<IEnumerable<FallRiskScale2Res>>();

        status.Result = await GetQuery(protocolNo);

        if (!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);

        return status;
    }

    /// <summary>
    /// Takes the first row of the descending order: the latest KayitTarihi, with ties going to the
    /// higher Id. If no row exists, Result is null and, unlike GetAllAsync, the status is not
    /// changed to NoContent.
    /// </summary>
    public async Task<StatusDto<FallRiskScale2Res>> GetLatestAsync(int protocolNo)
    {
        var status = new StatusDto<FallRiskScale2Res>();

        status.Result = (await GetQuery(protocolNo)).FirstOrDefault();

        return status;
    }

    // The rows are read first: ToDto's precaution type runs a query of its own, and a PostgreSQL connection has one open reader.
    private async Task<List<FallRiskScale2Res>> GetQuery(int protocolNo) => (await Table
        .Where(w => w.ProtokolNo == protocolNo && w.YatPol == "Y")
        .OrderByDescending(o => o.KayitTarihi).ThenByDescending(o => o.Id)
        .ToListAsync()).Select(ToDto().Compile()).ToList();

    /// <summary>
    /// No checks are made, so every request passes validation.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<FallRiskScale2Res> status, FallRiskScale2Req dto)
    {
        return Task.CompletedTask;
    }

    protected override async Task AddOtherPropertyAsync(FallRiskScale2 entity)
    {
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;

        // If no pre-registration row matches OnkayitId, ProtokolNo and YatPol are both null.
        // GetQuery then never returns the record.
        var onkayit = await _context.Onkayit.FirstOrDefaultAsync(f => f.Id == entity.OnkayitId);
        entity.ProtokolNo = onkayit?.YuklenenProtokol;
        entity.YatPol = onkayit?.YatPol;
    }

    /// <summary>
    /// The row is removed outright rather than flagged.
    /// </summary>
    protected override void Delete(ref FallRiskScale2 entity)
    {
        _context.ItakiOlcegiII.Remove(entity);
    }

    protected override void ToEntity(ref FallRiskScale2 entity, FallRiskScale2Req dto)
    {
        entity.Bosaltim = dto.Excretion;
        entity.Ekipman = dto.PatientCareEquipment;
        entity.Gorme = dto.Cognition;
        entity.Hareket = dto.Mobility;
        entity.Hastaliklar = dto.Disease;
        entity.Ilac = dto.Medication;
        entity.Yas = dto.Age;
        entity.BilincDurumu = dto.ConsciousnessStatus;
        entity.DegerlendirmeTuru = dto.EvaluationType;
        entity.DusmeHikayesi = dto.History;
        entity.HemsireNotu = dto.NurseNote;
        entity.KayitTarihi = dto.Date;
        entity.OnkayitId = dto.PreRegisterId;
        // This is the sum of nine nullable items; EvaluationType and NurseNote are not scored. For
        // example, items 2,1,0,3,1,2,1,0,1 give 11. If any item is null the sum is null, and ToDto
        // then reports a score of 0.
        entity.Puan = entity.Bosaltim + entity.Ekipman + entity.Gorme + entity.Hareket +
                      entity.Hastaliklar + entity.Ilac + entity.Yas + entity.BilincDurumu +
                      entity.DusmeHikayesi;
    }

    protected override System.Linq.Expressions.Expression<Func<FallRiskScale2, FallRiskScale2Res>> ToDto()
    {
        // Null item scores are mapped to 0. Because GetQuery compiles this expression, the
        // user-name lookup runs a separate query for each row. A score of 11 asks the precautions
        // service for the type, while a score of 9 gets type 1 without a call.
        return f => new FallRiskScale2Res
        {
            Age = f.Yas ?? 0,
            Cognition = f.Gorme ?? 0,
            Date = f.KayitTarihi.GetValueOrDefault(),
            Disease = f.Hastaliklar ?? 0,
            Excretion = f.Bosaltim ?? 0,
            History = f.DusmeHikayesi ?? 0,
            Medication = f.Ilac ?? 0,
            Mobility = f.Hareket ?? 0,
            ConsciousnessStatus = f.BilincDurumu ?? 0,
            EvaluationType = f.DegerlendirmeTuru,
            NurseNote = f.HemsireNotu,
            PatientCareEquipment = f.Ekipman ?? 0,
            Id = f.Id,
            User = _context.Kullanicilar.Where(w => w.Id == f.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault(),
            PreRegisterId = f.OnkayitId,
            Score = f.Puan ?? 0,
            PrecautionType = (f.Puan ?? 0) >= 10 ? _precautionsSvc.GetPrecautionType(f.Puan ?? 0, f.OnkayitId) : 1
        };
    }

    protected override async Task InsertAfterAsync(FallRiskScale2 entity, FallRiskScale2Req dto)
    {
        await base.InsertAfterAsync(entity, dto);

        // The job rule carries the score as its data. Its process time is the TransactionDate set
        // in AddOtherPropertyAsync.
        await _jobRuleAssignSvc.CreateAsync(new() 
        { 
            Data = new { entity.Puan },
            ProcessDate = entity.TransactionDate,
            PreRegisterId = entity.OnkayitId,
            TriggerTimeType = Ef.Entities.Enums.IcJob.TriggerTimeType.OperationHasBeenAdded
        });
    }

    #endregion
}
