/*
 * Provides create, read, update and soft-delete handling for records tied to a pre-registration
 * id, building on the shared CRUD base class. Incoming boolean answers are stored as integer
 * columns, and the read projection turns them back into booleans by comparing each to 1.
 * Soft-deleted rows are marked and then skipped when listing.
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

public class NpKiIyeSvc : CrudSvc<HmsKiIyeOnlem, NpKiIyeRes, NpKiIyeReq>, INpKiIyeSvc
{
    public NpKiIyeSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc)
        : base(context, localizer, currentUserSvc)
    {
    }

    /// <summary>
    /// Points the inherited CRUD operations at the HmsKiIyeOnlemleri table.
    /// </summary>
    protected override DbSet<HmsKiIyeOnlem> Table => _context.HmsKiIyeOnlemleri;

    public async Task<StatusDto<IEnumerable<NpKiIyeRes>>> GetAllAsync(int preRegisterId)
    {
        var status = new StatusDto<IEnumerable<NpKiIyeRes>>();

        // Rows with a non-null Goster are excluded, so entries marked by Delete never appear; the
        // newest Tarih comes first.
        var result = await Table
            .Where(w => w.OnkayitId == preRegisterId && w.Goster == null)
            .OrderByDescending(o => o.Tarih)
            .Select(ToDto())
            .ToListAsync();

        status.Result = result;

        // An empty list is still returned as the result, but the status is switched to 204 No
        // Content.
        if (!result.Any())
            status.Set(HttpStatusCode.NoContent);

        return status;
    }

    protected override void AddOtherProperty(HmsKiIyeOnlem entity)
    {
        base.AddOtherProperty(entity);
        // Stamped with local server time and the current user after the base additions.
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
    }

    protected override Task AddValidAsync(StatusDto<NpKiIyeRes> status, NpKiIyeReq dto)
    {
        // No extra validation, so every request reaches the insert step.
        return Task.CompletedTask;
    }

    protected override void Delete(ref HmsKiIyeOnlem entity)
    {
        // Soft delete: the row stays in the table but GetAllAsync filters it out.
        entity.Goster = -1;
    }

    protected override void ToEntity(ref HmsKiIyeOnlem entity, NpKiIyeReq dto)
    {
        entity.Tarih = dto.Date;
        entity.OnkayitId = dto.PreRegisterId;

        // ToDto reads back only the stored value 1 as true.
        entity.ButunlukKontrol = dto.CheckIntegrity.ToIntReturnOneTwo();

        entity.GunlukDegerlendirme = dto.DailyEvaluation.ToIntReturnOneTwo();

        entity.ZeminleTemasEtmemesi = dto.NotContactWithTheGround.ToIntReturnOneTwo();

        entity.TorbaMesaneSevAltinda = dto.BladderLevel.ToIntReturnOneTwo();
    }

    protected override Expression<Func<HmsKiIyeOnlem, NpKiIyeRes>> ToDto()
    {
        return o => new NpKiIyeRes
        {
            Date = o.Tarih.GetValueOrDefault(),
            Id = o.Id,
            BladderLevel = o.TorbaMesaneSevAltinda == 1,
            CheckIntegrity = o.ButunlukKontrol == 1,
            DailyEvaluation = o.GunlukDegerlendirme == 1,
            PreRegisterId = o.OnkayitId,
            NotContactWithTheGround = o.ZeminleTemasEtmemesi == 1
        };
    }
}
