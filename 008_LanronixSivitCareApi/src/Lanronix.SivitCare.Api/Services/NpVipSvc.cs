/*
 * Handles HmsVipOnlem records for one pre-registration through the generic CrudSvc base, supplying
 * the table, the mapping and the lifecycle hooks it calls. ToEntity copies request values across
 * unchanged. ToDto is an expression, so GetAllAsync projects inside the database query. Delete
 * sets Goster to -1 and GetAllAsync keeps only rows where Goster is null, so removed records
 * disappear from listings but stay stored.
 */
#region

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
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Linq.Expressions;

#endregion

namespace Lanronix.SivitCare.Api.Services;

public class NpVipSvc :
    CrudSvc<HmsVipOnlem, NpVipRes, NpVipReq>,
    INpVipSvc {
    public NpVipSvc(
        SivitCareContext context,
        IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc) : base(
        context,
        localizer,
        currentUserSvc) {
    }

    protected override DbSet<HmsVipOnlem> Table => _context.HmsVipOnlemPaketi;

    /// <summary>
    /// Lists one pre-registration's visible rows, newest Tarih first. An empty result is returned
    /// as an empty list with NoContent status.
    /// </summary>
    public async Task<StatusDto<IEnumerable<NpVipRes>>> GetAllAsync(int preRegisterId) {
        var status = new StatusDto<IEnumerable<NpVipRes>>() {
            Result = await Table
                          .Where(w => w.OnkayitId == preRegisterId && w.Goster == null)
                          .OrderByDescending(o => o.Tarih)
                          .Select(ToDto())
                          .ToListAsync()
        };

        if (!status.Result.Any()) {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }


    /// <summary>
    /// Besides the time and user stamps, this also records the current user's institution id after
    /// the base stamping runs.
    /// </summary>
    protected override void AddOtherProperty(HmsVipOnlem entity) {
        base.AddOtherProperty(entity);

        entity.SabitKurumId = _currentUserSvc.InstutionId;
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;

    }

    protected override Task AddValidAsync(StatusDto<NpVipRes> status, NpVipReq dto) {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Marks the row rather than removing it, so it drops out of the Goster == null filter in
    /// GetAllAsync.
    /// </summary>
    protected override void Delete(ref HmsVipOnlem entity) {
        entity.Goster = -1;
    }

    /// <summary>
    /// Fields are copied straight across with no conversion, so the request's values are stored as
    /// sent.
    /// </summary>
    protected override void ToEntity(ref HmsVipOnlem entity, NpVipReq dto) {
        entity.Tarih = dto.Date;
        entity.EndotrakealMekanik = dto.EndotrachealMechanics;
        entity.OnkayitId = dto.PreRegisterId;
        entity.SedasyonTatili = dto.Sedation;
        entity.AgizBakimiUygun = dto.OralCare;
        entity.YatakBasiYukseltilmesi = dto.BedHead;
    }

    /// <summary>
    /// A null OralCare or OnkayitId reads back as 0, so callers cannot tell a missing value from a
    /// stored zero.
    /// </summary>
    protected override Expression<Func<HmsVipOnlem, NpVipRes>> ToDto() {
        return o => new NpVipRes {
            Date = o.Tarih,
            Id = o.Id,
            Sedation = o.SedasyonTatili,
            BedHead = o.YatakBasiYukseltilmesi,
            EndotrachealMechanics = o.EndotrakealMekanik,
            OralCare = o.AgizBakimiUygun ?? 0,
            PreRegisterId = o.OnkayitId ?? 0

        };
    }
}
