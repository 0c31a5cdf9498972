/*
 * Saves and reads fall-risk scale assessments by overriding hooks of a generic CRUD base. When a
 * record is written, ToEntity copies the request fields and adds up the item scores into a total.
 * AddOtherPropertyAsync stamps the current user and session, and copies the protocol number and
 * YatPol from the matching pre-registration row. After an insert, the total is handed to the job
 * rule service. Reads pick rows by protocol number with YatPol "Y", sort them newest first, and
 * map each one through ToDto.
 */
using FluentValidation;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Net;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Api.Model.Dto;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

namespace Lanronix.SivitCare.Api.Services;

public class FallRiskHarizmiScale2Svc : CrudSvc<HarizmiOlcegiV2, FallRiskHarizmiScale2Res, FallRiskHarizmiScale2Req>, IFallRiskHarizmiScale2Svc
{
    private readonly IJobRuleAssignSvc _jobRuleAssignSvc;
    private readonly IFallRiskPrecautionsSvc _precautionsSvc;

    public FallRiskHarizmiScale2Svc(
        SivitCareContext context,
        IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc,
        IJobRuleAssignSvc jobRuleAssignSvc,
        IFallRiskPrecautionsSvc precautionsSvc)
        : base(context, localizer, currentUserSvc)
    {
        _jobRuleAssignSvc = jobRuleAssignSvc;
        _precautionsSvc = precautionsSvc;
    }

    /// <summary>
    /// The base class and GetQuery both read this set.
    /// </summary>
    protected override DbSet<HarizmiOlcegiV2> Table => _context.HarizmiOlcegiV2;

    /// <summary>
    /// An empty result still returns an empty list, but the status is set to NoContent.
    /// </summary>
    public async Task<StatusDto<IEnumerable<FallRiskHarizmiScale2Res>>> GetAllAsync(int protocolNo)
    {
        var status = new StatusDto<IEnumerable<FallRiskHarizmiScale2Res>>
        {
            Result = await GetQuery(protocolNo)
        };

        if (!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);

        return status;
    }

    /// <summary>
    /// The first row of the sorted list has the latest KayitTarihi, with the higher Id winning a
    /// tie. Every matching row is still loaded and mapped, user lookup included. No rows gives a
    /// null Result, and unlike GetAllAsync the status is left unchanged.
    /// </summary>
    public async Task<StatusDto<FallRiskHarizmiScale2Res?>> GetLatestAsync(int protocolNo)
    {
        var status = new StatusDto<FallRiskHarizmiScale2Res?>
        {
            Result = (await GetQuery(protocolNo)).FirstOrDefault()
        };

        return status;
    }

    // The rows are read first: ToDto's precaution type runs a query of its own, and a PostgreSQL connection has one open reader.
    private async Task<List<FallRiskHarizmiScale2Res>> GetQuery(int protocolNo) => (await Table
        .Where(w => w.ProtokolNo == protocolNo && w.YatPol == "Y")
        .OrderByDescending(o => o.KayitTarihi).ThenByDescending(o => o.Id)
        .ToListAsync()).Select(ToDto().Compile()).ToList();

    protected override async Task AddOtherPropertyAsync(HarizmiOlcegiV2 entity)
    {
        // User Information
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;

        #region Onkayit info

        // With no matching pre-registration, ProtokolNo and YatPol become null, so GetQuery can
        // never return the saved record.
        var onKayit = await _context.Onkayit.FirstOrDefaultAsync(f => f.Id == entity.OnkayitId);

        entity.ProtokolNo = onKayit?.YuklenenProtokol;
        entity.YatPol = onKayit?.YatPol;

        #endregion

    }

    /// <summary>
    /// No checks beyond the base class's own.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<FallRiskHarizmiScale2Res> status, FallRiskHarizmiScale2Req dto)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Removes the row itself instead of flagging it.
    /// </summary>
    protected override void Delete(ref HarizmiOlcegiV2 entity)
    {
        Table.Remove(entity);
    }

    /// <summary>
    /// Puan is the sum of eleven item values, with a null item counting as zero, and
    /// DegerlendirmeTuru is left out. For example, Age 2, Mobility 3, Medication 1 and the rest
    /// null gives 6.
    /// </summary>
    protected override void ToEntity(ref HarizmiOlcegiV2 entity, FallRiskHarizmiScale2Req dto)
    {
        entity.Diger = dto.Other;
        entity.Sedasyon = dto.Sedation;
        entity.MentalDurum = dto.MentalStatus;
        entity.YasamBulgusu = dto.SignOfLife;
        entity.Ekipman = dto.PatientCareEquipment;
        entity.Gorme = dto.Cognition;
        entity.Hareket = dto.Mobility;
        entity.Hastaliklar = dto.Disease;
        entity.Ilac = dto.Medication;
        entity.Yas = dto.Age;
        entity.DegerlendirmeTuru = dto.EvaluationType;
        entity.DusmeHikayesi = dto.History;
        entity.HemsireNotu = dto.NurseNote;
        // This date is the main sort key for reads.
        entity.KayitTarihi = dto.Date;
        entity.OnkayitId = dto.PreRegisterId;

        // set score
        entity.Puan = entity.MentalDurum.GetValueOrDefault() +
                      entity.Ekipman.GetValueOrDefault() +
                      entity.Gorme.GetValueOrDefault() +
                      entity.Hareket.GetValueOrDefault() +
                      entity.Hastaliklar.GetValueOrDefault() +
                      entity.Ilac.GetValueOrDefault() +
                      entity.Yas.GetValueOrDefault() +
                      entity.YasamBulgusu.GetValueOrDefault() +
                      entity.DusmeHikayesi.GetValueOrDefault() +
                      entity.Sedasyon.GetValueOrDefault() +
                      entity.Diger.GetValueOrDefault();
    }

    /// <summary>
    /// GetQuery compiles this expression and runs it in memory. Null items map to 0 and a missing
    /// date maps to the default DateTime. User runs one query per row and is null when no user Id
    /// matches. PrecautionType comes from the stored total and the pre-registration.
    /// </summary>
    protected override System.Linq.Expressions.Expression<Func<HarizmiOlcegiV2, FallRiskHarizmiScale2Res>> ToDto()
    {
        return f => new FallRiskHarizmiScale2Res()
        {
            Age = f.Yas ?? 0,
            Cognition = f.Gorme ?? 0,
            Date = f.KayitTarihi.GetValueOrDefault(),
            Disease = f.Hastaliklar ?? 0,
            History = f.DusmeHikayesi ?? 0,
            Medication = f.Ilac ?? 0,
            Mobility = f.Hareket ?? 0,
            EvaluationType = f.DegerlendirmeTuru,
            NurseNote = f.HemsireNotu,
            PatientCareEquipment = f.Ekipman ?? 0,
            Id = f.Id,
            PreRegisterId = f.OnkayitId,
            Score = f.Puan ?? 0,
            Other = f.Diger ?? 0,
            Sedation = f.Sedasyon ?? 0,
            MentalStatus = f.MentalDurum ?? 0,
            SignOfLife = f.YasamBulgusu ?? 0,
            User = _context.Kullanicilar.Where(w=> w.Id == f.TransactionByUser).Select(s=> s.AdSoyad).FirstOrDefault(),
            PrecautionType = _precautionsSvc.GetPrecautionType(f.Puan ?? 0,  f.OnkayitId)
        };
    }

    /// <summary>
    /// The base insert step runs first. Then the stored total, the transaction time and the
    /// pre-registration id go to the job rule service with the risk-scale trigger type.
    /// </summary>
    protected override async Task InsertAfterAsync(HarizmiOlcegiV2 entity, FallRiskHarizmiScale2Req dto)
    {
        await base.InsertAfterAsync(entity, dto);
        
        await _jobRuleAssignSvc.CreateAsync(new CreateRuleAssignDto
        {
            Data = entity.Puan,
            ProcessDate = entity.TransactionDate,
            PreRegisterId = entity.OnkayitId,
            TriggerTimeType = TriggerTimeType.Risk_Skala_Olcegi
        });
    }
}
