/*
 * Manages fall-risk scale records for an inpatient protocol, and the per-factor scores that make
 * up each scale's total. Reads go through GetQuery, which keeps only rows with YatPol "Y" for one
 * protocol, sorts them newest KayitTarihi first and projects them with ToDto. The overrides hook
 * into the CrudSvc add and update flow: AddValidAsync checks the protocol, AddOtherProperty stamps
 * audit fields, and the After hooks replace the scale's factor scores. SetRiskFactor and
 * DeleteRiskFactor add or remove one factor score and save immediately.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;

namespace Lanronix.SivitCare.Api.Services;

public class FallRiskScaleSvc : CrudSvc<FallRiskScale, FallRiskScaleDto, FallRiskScaleReq>, IFallRiskScaleSvc
{
    public FallRiskScaleSvc(SivitCareContext context,
        IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc
        ) : base(context, localizer, currentUserSvc)
    {
    }

    protected override DbSet<FallRiskScale> Table => _context.DusmeRiskOlcegi;

    #region Get

    public async Task<StatusDto<IEnumerable<FallRiskScaleDto>>> GetAllAsync(int protocolNo)
    {
        StatusDto<IEnumerable<FallRiskScaleDto>> status = new();

        status.Result = await (GetQuery(protocolNo).ToListAsync());

        // An empty list still sets NoContent, but Result stays an empty list rather than null.
        if (!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);

        return status;
    }

    public async Task<StatusDto<FallRiskScaleDto>> GetLatestAsync(int protocolNo)
    {
        StatusDto<FallRiskScaleDto> status = new();

        // GetQuery sorts by KayitTarihi descending, so the first row is the most recent. When none
        // exists, Result is null, and unlike GetAllAsync no NoContent status is set.
        status.Result = await GetQuery(protocolNo).FirstOrDefaultAsync();

        return status;
    }

    public async Task<StatusDto<IEnumerable<FallRiskFactorDto>>> GetRiskFactorsAsync(int? scaleId)
    {
        StatusDto<IEnumerable<FallRiskFactorDto>> status = new();

        // Lists every active factor, ordered by group and then by sort order. Score is that
        // factor's stored points on the given scale, or the default when the factor is not chosen,
        // so one call returns the full checklist with the chosen factors marked.
        status.Result = await _context.FallRiskFactor
            .Where(w => w.Aktif == 1)
            .OrderBy(o => o.Turu).ThenBy(o => o.Siralama)
            .Select(s => new FallRiskFactorDto
            {
                Id = s.Id,
                GroupType = s.Turu,
                Sorting = s.Siralama,
                Name = s.Tanimi,
                ScaleScore = s.Puan,
                Score = _context.FallRiskScore
                    .Where(w => w.OlcekId == scaleId && w.FaktorId == s.Id)
                    .Select(x => x.Puan)
                    .FirstOrDefault()
            }).ToListAsync();

        if (!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);

        return status;
    }
    #endregion

    #region Set

    public async Task<StatusDto> SetRiskFactor(int scaleId, int factorId)
    {
        StatusDto status = new();

        // The scale is checked before the factor so each NotFound message names whichever id is
        // missing.
        if (!await _context.DusmeRiskOlcegi.AnyAsync(f => f.Id == scaleId))
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", scaleId]);

        var factor = await _context.FallRiskFactor.FirstOrDefaultAsync(f => f.Id == factorId);
        if (factor == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", factorId]);

        var score = await _context.FallRiskScore.FirstOrDefaultAsync(f => f.OlcekId == scaleId && f.FaktorId == factorId);
        // An existing scale-factor pair yields Conflict and leaves the data unchanged, so a factor
        // is never scored twice on one scale.
        if (score != null)
        {
            return status.Set(HttpStatusCode.Conflict);
        }

        // Points are copied from the factor's Puan at assignment time, so later changes to the
        // factor leave stored scores as they were.
        score = new FallRiskScore()
        {
            Puan = factor.Puan,
            FaktorId = factorId,
            OlcekId = scaleId
        };

        await _context.FallRiskScore.AddAsync(score);
        // Each call saves on its own, so a SetRiskFactorMulti loop commits one row at a time.
        await _context.SaveChangesAsync();

        return status;
    }

    #endregion

    #region Delete

    public async Task<StatusDto> DeleteRiskFactor(int scaleId, int factorId)
    {
        StatusDto status = new();

        if (!await _context.DusmeRiskOlcegi.AnyAsync(f => f.Id == scaleId))
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", scaleId]);

        var factor = await _context.FallRiskFactor.FirstOrDefaultAsync(f => f.Id == factorId);
        if (factor == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", factorId]);

        var score = await _context.FallRiskScore.FirstOrDefaultAsync(f => f.OlcekId == scaleId && f.FaktorId == factorId);
        // The message argument joins both ids; for example, scale 5 and factor 12 give "5 - 12".
        if (score == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", $"{scaleId} - {factorId}"]);

        _context.FallRiskScore.Remove(score);
        await _context.SaveChangesAsync();

        return status;
    }

    #endregion

    #region Override methods

    protected override async Task AddValidAsync(StatusDto<FallRiskScaleDto> status, FallRiskScaleReq dto)
    {
        // The request's protocol must match a pre-registration row with YatPol "Y". Otherwise the
        // status is set to NotFound.
        if (!await _context.Onkayit.AnyAsync(a => a.YatPol == "Y" && a.YprotokolNo == dto.ProtocolNo))
        {
            status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.ProtocolNo]);
        }
    }

    protected override void AddOtherProperty(FallRiskScale entity)
    {
        base.AddOtherProperty(entity);

        // Local server time is used. YatPol is forced to "Y" so that the new row passes the
        // GetQuery filter.
        entity.IslemTarihi = DateTime.Now;
        entity.IslemYapan = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.YatPol = "Y";
    }

    protected override async Task InsertAfterAsync(FallRiskScale entity, FallRiskScaleReq dto)
    {
        await base.InsertAfterAsync(entity, dto);

        // A null or empty FactorId leaves existing scores as they are. A non-empty list replaces
        // all of them.
        if (dto.FactorId?.Count > 0)
            await SetRiskFactorMulti(entity.Id, dto.FactorId);
    }

    protected override async Task UpdateAfterAsync(FallRiskScale entity, FallRiskScaleReq dto)
    {
        await base.UpdateAfterAsync(entity, dto);

        if (dto.FactorId?.Count > 0)
            await SetRiskFactorMulti(entity.Id, dto.FactorId);
    }

    /// <summary>
    /// The row is removed outright. No soft-delete flag is set.
    /// </summary>
    protected override void Delete(ref FallRiskScale entity) => Table.Remove(entity);

    /// <summary>
    /// Only client-supplied fields are copied here. The audit fields are set in AddOtherProperty.
    /// </summary>
    protected override void ToEntity(ref FallRiskScale entity, FallRiskScaleReq dto)
    {
        entity.Aciklama = dto.Description;
        entity.Degerlendiren = dto.Evaluative;
        entity.Uyarilar = dto.Warnings;
        entity.DegerlendirmeTuru = dto.EvaluationType;
        entity.KayitTarihi = dto.RecordDate;
        entity.OlcekTuru = dto.ScaleType;
        entity.OnkayitId = dto.PreRegisterId;
        entity.ProtokolNo = dto.ProtocolNo;
    }

    /// <summary>
    /// Built as an expression so EF can translate the user-name and score subqueries into the
    /// query. The Sum is nullable, and ?? turns a scale with no scores into 0; scores of 2 and 3
    /// give 5.
    /// </summary>
    protected override Expression<Func<FallRiskScale, FallRiskScaleDto>> ToDto() => entity => new()
    {
        Description = entity.Aciklama,
        Evaluative = entity.Degerlendiren,
        Id = entity.Id,
        Warnings = entity.Uyarilar,
        EvaluationType = entity.DegerlendirmeTuru,
        ProtocolNo = entity.ProtokolNo,
        RecordDate = entity.KayitTarihi,
        ScaleType = entity.OlcekTuru,
        PreRegisterId = entity.OnkayitId,
        User = _context.Kullanicilar
            .Where(w => w.Id == entity.IslemYapan)
            .Select(s => s.AdSoyad)
            .FirstOrDefault(),
        Score = _context.FallRiskScore
            .Where(w => w.OlcekId == entity.Id)
            .Sum(s => s.Puan) ?? default(int)
    };

    private IQueryable<FallRiskScaleDto> GetQuery(int protocolNo) => _context.DusmeRiskOlcegi
        .Where(w => w.ProtokolNo == protocolNo && w.YatPol == "Y")
        .OrderByDescending(o => o.KayitTarihi)
        .Select(ToDto());

    private async Task SetRiskFactorMulti(int scaleId, List<int> factorIds)
    {
        // All existing scores for the scale are deleted and saved before the new set is added.
        var scores = await _context.FallRiskScore.Where(w => w.OlcekId == scaleId).ToListAsync();
        if (scores.Count > 0)
        {
            _context.FallRiskScore.RemoveRange(scores);
            await _context.SaveChangesAsync();
        }

        foreach (var factorId in factorIds)
            await SetRiskFactor(scaleId, factorId);
    }

    #endregion
}
