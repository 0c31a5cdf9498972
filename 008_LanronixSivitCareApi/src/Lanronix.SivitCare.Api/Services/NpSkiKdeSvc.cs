/*
 * Saves and lists SKİ-KDE prevention checklist rows for a pre-registration through the CrudSvc
 * base, to which it supplies the DbSet, the two mappers, soft delete and stamping. It follows the
 * same pattern as NpCentralCatheterSvc. The differences lie in the DbSet name and in ToDto, where
 * Date and DailyEvaluation are never null.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services;

/// <summary>
/// Hemşire önlem formu: SKİ-KDE (kateter ilişkili kan dolaşımı enfeksiyonu) önleme paketi (HMS_SKI_KDE_ONLEM).
/// Şablon: NpKiIyeSvc.
/// </summary>
public class NpSkiKdeSvc : CrudSvc<HmsSkiKdeOnlem, NpSkiKdeRes, NpSkiKdeReq>, INpSkiKdeSvc
{
    public NpSkiKdeSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc)
        : base(context, localizer, currentUserSvc)
    {
    }

    /// <summary>
    /// The property is named HmsSkiKdeOnerileri on the context, unlike the entity type name.
    /// </summary>
    protected override DbSet<HmsSkiKdeOnlem> Table => _context.HmsSkiKdeOnerileri;

    public async Task<StatusDto<IEnumerable<NpSkiKdeRes>>> GetAllAsync(int preRegisterId)
    {
        var status = new StatusDto<IEnumerable<NpSkiKdeRes>>();

        // Rows soft-deleted by Delete (Goster = -1) are left out, and the newest Tarih comes
        // first.
        var result = await Table
            .Where(w => w.OnkayitId == preRegisterId && w.Goster == null)
            .OrderByDescending(o => o.Tarih)
            .Select(ToDto())
            .ToListAsync();

        status.Result = result;

        // No rows gives an empty list plus a 204 No Content status rather than an error.
        if (!result.Any())
            status.Set(HttpStatusCode.NoContent);

        return status;
    }

    /// <summary>
    /// The base hook runs first, then the row gets the server's local time and the current user's
    /// id.
    /// </summary>
    protected override void AddOtherProperty(HmsSkiKdeOnlem entity)
    {
        base.AddOtherProperty(entity);
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
    }

    /// <summary>
    /// No form-specific validation; the status passes through unchanged.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<NpSkiKdeRes> status, NpSkiKdeReq dto)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Marks the row hidden instead of removing it, so GetAllAsync no longer returns it.
    /// </summary>
    protected override void Delete(ref HmsSkiKdeOnlem entity)
    {
        entity.Goster = -1;
    }

    protected override void ToEntity(ref HmsSkiKdeOnlem entity, NpSkiKdeReq dto)
    {
        entity.Tarih = dto.Date;
        entity.OnkayitId = dto.PreRegisterId;
        // Every answer is written through ToIntReturnOneTwo, and ToDto reads only a stored 1 as
        // true.
        entity.GunlukDegerlendirme = dto.DailyEvaluation.ToIntReturnOneTwo();
        entity.KataterErisimOncesiHij = dto.HandHygieneBeforeCatheter.ToIntReturnOneTwo();
        entity.KataterErisimSonrasiHij = dto.HandHygieneAfterCatheter.ToIntReturnOneTwo();
        entity.KataterBagDezenfekte = dto.IsDisinfection.ToIntReturnOneTwo();
        entity.KataterBagDezenfKurudu = dto.IsDisinfectionWaitedToDry.ToIntReturnOneTwo();
        entity.PansDegisimUygSklkla = dto.DressingChange.ToIntReturnOneTwo();
        entity.PansDegisimAseptik = dto.DressingChangeAseptic.ToIntReturnOneTwo();
        entity.PansDegisimAseptikAlkl = dto.DressingChangeAsepticAlcohol.ToIntReturnOneTwo();
        entity.AseptikSolusyonKurudu = dto.AsepticSolutionWaitedToDry.ToIntReturnOneTwo();
        entity.SetlerStandSuredeDegis = dto.SetsChangedStandardized.ToIntReturnOneTwo();
    }

    protected override Expression<Func<HmsSkiKdeOnlem, NpSkiKdeRes>> ToDto()
    {
        // Unlike the other fields, DailyEvaluation is two-state: a null column reads as false, not
        // null. A null Tarih becomes DateTime.MinValue (0001-01-01) through GetValueOrDefault.
        return o => new NpSkiKdeRes
        {
            Id = o.Id,
            Date = o.Tarih.GetValueOrDefault(),
            PreRegisterId = o.OnkayitId,
            DailyEvaluation = o.GunlukDegerlendirme == 1,
            HandHygieneBeforeCatheter = o.KataterErisimOncesiHij == null ? null : o.KataterErisimOncesiHij == 1,
            HandHygieneAfterCatheter = o.KataterErisimSonrasiHij == null ? null : o.KataterErisimSonrasiHij == 1,
            IsDisinfection = o.KataterBagDezenfekte == null ? null : o.KataterBagDezenfekte == 1,
            IsDisinfectionWaitedToDry = o.KataterBagDezenfKurudu == null ? null : o.KataterBagDezenfKurudu == 1,
            DressingChange = o.PansDegisimUygSklkla == null ? null : o.PansDegisimUygSklkla == 1,
            DressingChangeAseptic = o.PansDegisimAseptik == null ? null : o.PansDegisimAseptik == 1,
            DressingChangeAsepticAlcohol = o.PansDegisimAseptikAlkl == null ? null : o.PansDegisimAseptikAlkl == 1,
            AsepticSolutionWaitedToDry = o.AseptikSolusyonKurudu == null ? null : o.AseptikSolusyonKurudu == 1,
            SetsChangedStandardized = o.SetlerStandSuredeDegis == null ? null : o.SetlerStandSuredeDegis == 1
        };
    }
}
