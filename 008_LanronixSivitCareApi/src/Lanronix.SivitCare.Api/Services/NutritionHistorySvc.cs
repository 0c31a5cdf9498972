/*
 * Stores and lists nutrition history records for a pre-registration, with the overrides here
 * supplying the generic CRUD base's validation, mapping, stamping and deletion steps. Adding a
 * record requires an existing pre-registration and stamps the current time and user.
 * InsertAfterAsync hands the record's code to the latest-values service, which GetLastValueAsync
 * reads back per pre-registration. Listing returns records newest first.
 */
using Lanronix.SivitCare.Api.Model;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;

namespace Lanronix.SivitCare.Api.Services;

public class NutritionHistorySvc : CrudSvc<YbBeslenmeGecmisi, NutritionHistoryRes, NutritionHistoryReq>, INutritionHistorySvc
{
    private readonly ILatestValuesSvc _latestValuesSvc;
   
    public NutritionHistorySvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, ILatestValuesSvc latestValuesSvc) : base(context, localizer, currentUserSvc)
    {
        _latestValuesSvc = latestValuesSvc;
    }

    protected override DbSet<YbBeslenmeGecmisi> Table => _context.YbBeslenmeGecmisi;

    public async Task<StatusDto<IEnumerable<NutritionHistoryRes>>> GetAllAsync(int preRegisterId)
    {
        StatusDto<IEnumerable<NutritionHistoryRes>> status;

        // The query stays untranslated until ToListAsync, so the ToDto projection, including its
        // user-name lookup, runs in the database.
        var result = _context.YbBeslenmeGecmisi.Where(w => w.OnkayitId == preRegisterId)
            .OrderByDescending(o => o.TransactionDate)
            .Select(ToDto());

        status = new StatusDto<IEnumerable<NutritionHistoryRes>>() { Result = await result.ToListAsync() };

        // An empty list is still returned as Result; only the status code changes to NoContent.
        if (!status.Result.Any())
        {
            status.Set(System.Net.HttpStatusCode.NoContent);
        }

        return status;
    }

    public async Task<string> GetLastValueAsync(int preRegisterId)
    {
        return await _latestValuesSvc.GetLastValueAsync(preRegisterId, LatestValueType.Nutrition);
    }


    protected override async Task AddValidAsync(StatusDto<NutritionHistoryRes> status, NutritionHistoryReq dto)
    {
        // A missing pre-registration only marks the status as NotFound; nothing is thrown here.
        if (!await _context.Onkayit.AnyAsync(a => a.Id == dto.PreRegisterId))
        {
            status.Set(System.Net.HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "PreRegisterId"]);
        }
    }

    protected override async Task InsertAfterAsync(YbBeslenmeGecmisi entity, NutritionHistoryReq dto)
    {
        // A null entity skips the latest-value update.
        if (entity is null)
            return;

        // The code is stored as text under the pre-registration id and the Nutrition type.
        await _latestValuesSvc.AddOrUpdateAsync(entity.OnkayitId, entity.Kodu.ToString(), LatestValueType.Nutrition);
    }

    protected override void AddOtherProperty(YbBeslenmeGecmisi entity)
    {
        base.AddOtherProperty(entity);

        // Local server time; GetAllAsync orders records by this value.
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
    }

    protected override void Delete(ref YbBeslenmeGecmisi entity)
    {
        _context.YbBeslenmeGecmisi.Remove(entity);
    }

    protected override void ToEntity(ref YbBeslenmeGecmisi entity, NutritionHistoryReq dto)
    {
        entity.Kodu = dto.Code;
        entity.OnkayitId = dto.PreRegisterId;
    }

    protected override Expression<Func<YbBeslenmeGecmisi, NutritionHistoryRes>> ToDto()
    {
        // User is null when no user row matches TransactionByUser.
        return his => new NutritionHistoryRes()
        {
            Code = his.Kodu,
            Date = his.TransactionDate,
            Id = his.Id,
            PreRegisterId = his.OnkayitId,
            User = _context.Kullanicilar.Where(w => w.Id == his.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault()
        };
    }
}
