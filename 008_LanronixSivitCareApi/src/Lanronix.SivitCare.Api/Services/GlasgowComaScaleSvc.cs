/*
 * Reads and writes Glasgow Coma Scale records whose YatPol flag is "Y", by protocol number, on top
 * of the generic CrudSvc base. Both read methods share GetQueryGks, which filters by protocol and
 * that flag, orders by Tarih newest first, and projects rows to DTOs through ToDto. The overrides
 * supply the base class's add validation, extra add properties, entity mapping and delete hooks.
 */
using System.Net;
using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

using LanroNix.AspNetCore.Hbys.Services.Contracts;

using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Api.Services;

/// <summary>
/// Glasgow Koma Skalası
/// </summary>
public class GlasgowComaScaleSvc : CrudSvc<IcGcs, GlasgowComaScaleRes, GlasgowComaScaleRes>, IGlasgowComaScaleSvc
{
    /// <inheritdoc />
    public GlasgowComaScaleSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    /// <inheritdoc />
    protected override DbSet<IcGcs> Table => _context.IcGcs;

    public async Task<StatusDto<IEnumerable<GlasgowComaScaleRes>>> GetAllAsync(int protocolNo)
    {
        // Query is materialised first, so an empty result keeps an empty list in Result and only
        // changes the status code to NoContent.
        var status = new StatusDto<IEnumerable<GlasgowComaScaleRes>>
        {
            Result = await GetQueryGks(protocolNo).ToListAsync()
        };
        if (!status.Result.Any()) {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    /// <summary>
    /// Son ölçümü almak için
    /// </summary>
    public async Task<StatusDto<GlasgowComaScaleRes>> GetLatestAsync(int protocolNo)
    {
        // Because GetQueryGks sorts by Tarih descending, the first row is the most recent
        // measurement; no rows yields null and NoContent.
        var status = new StatusDto<GlasgowComaScaleRes>
        {
            Result = await GetQueryGks(protocolNo).FirstOrDefaultAsync()
        };
        if (status.Result == null) {
            status.Set(HttpStatusCode.NoContent);
        }
        return status;
    }

    /// <inheritdoc />
    protected override async Task AddValidAsync(StatusDto<GlasgowComaScaleRes> status, GlasgowComaScaleRes dto)
    {
        // Requires an Onkayit row with YatPol "Y" whose YprotokolNo and Id both match the DTO; a
        // mismatch on either sets NotFound with a localized message.
        if (!await _context.Onkayit.AnyAsync(a => a.YatPol == "Y" && a.YprotokolNo == dto.ProtocolNo && a.Id == dto.PreRegisterId)) {
            status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "ProtocolNo and PreRegisterId"]);
        }
    }

    /// <inheritdoc />
    protected override void AddOtherProperty(IcGcs entity)
    {
        base.AddOtherProperty(entity);
        // Setting YatPol to "Y" keeps new rows inside the GetQueryGks filter; without it, added
        // records would never be returned by either read method.
        entity.YatPol = "Y";
    }

    /// <inheritdoc />
    protected override void Delete(ref IcGcs entity) => Table.Remove(entity);

    /// <inheritdoc />
    protected override void ToEntity(ref IcGcs entity, GlasgowComaScaleRes dto)
    {
        // Id is not copied, so the entity's key is left as it is.
        entity.Glasgow = dto.Glasgow;
        entity.Gozler = dto.Eyes;
        entity.Tarih = dto.Date;
        entity.MotorCevap = dto.Motor;
        entity.OnkayitId = dto.PreRegisterId;
        entity.ProtokolNo = dto.ProtocolNo;
        entity.SozelCevap = dto.Verbal;
    }

    /// <inheritdoc />
    protected override Expression<Func<IcGcs, GlasgowComaScaleRes>> ToDto() => gcs => new()
    {
        Date = gcs.Tarih,
        Eyes = gcs.Gozler,
        Glasgow = gcs.Glasgow,
        Id = gcs.Id,
        Motor = gcs.MotorCevap,
        Verbal = gcs.SozelCevap,
        ProtocolNo = gcs.ProtokolNo ?? 0,
        PreRegisterId = gcs.OnkayitId ?? 0
    };

    /// <summary>
    /// Glasgow gelen tüm verileri queryable olarak dönüyor
    /// </summary>
    private IQueryable<GlasgowComaScaleRes> GetQueryGks(int protocolNo) => _context.IcGcs
        .Where(w => w.ProtokolNo == protocolNo && w.YatPol == "Y")
        .OrderByDescending(o => o.Tarih)
        .Select(ToDto());
}
