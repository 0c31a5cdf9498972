/*
 * Manages device records for the current user's institution, built on the generic CRUD base with a
 * device entity, a response shape and a request shape. Every read goes through GetQuery, which
 * limits rows to the user's institution and projects them with ToDto. The listing, infusion and
 * summary methods then add filters or grouping on that query. AddValidAsync, AddOtherProperty,
 * Delete and ToEntity are the hooks the base class calls when it writes data.
 */
using System.Linq.Expressions;
using System.Net;

using FluentValidation;

using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;

using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using LanroNix.AspNetCore.Hbys.Services;
using Lanronix.SivitCare.Api.Services.Base;
using System.Linq;
using Lanronix.SivitCare.Api.Model.Dto;

namespace Lanronix.SivitCare.Api.Services;

public class DeviceSvc : CrudSvc<YbCihazTanim, DeviceRes, DeviceReq>, IDeviceSvc
{
    private readonly IProgramConstantsSvc _programConstantsSvc;

    public DeviceSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IProgramConstantsSvc programConstantsSvc) : base(context, localizer, currentUserSvc)
    {
        _programConstantsSvc = programConstantsSvc;
    }

    /// <summary>
    /// Gives the base class the DbSet it reads and writes.
    /// </summary>
    protected override DbSet<YbCihazTanim> Table => _context.YbCihazTanim;

    public async Task<StatusDto<IEnumerable<DeviceRes>>> GetAllAsync(bool active, bool notConnected)
    {
        var q = GetQuery();
        // This replaces q with a new query rather than narrowing it, so the notConnected filter
        // must stay below it or that filter would be lost.
        if (active)
            q = GetQuery(w => w.Aktif == 1);
        // Drops every device that still has a patient link with no separation date. A device whose
        // links all have AyrilmaTarihi set is kept.
        if (notConnected)
        {
            q = q.Where
            (
                w => !_context.YbHastaCihaz.Any
                (
                    a => a.CihazId == w.DeviceId && a.AyrilmaTarihi == null
                )
            );
        }

        var status = new StatusDto<IEnumerable<DeviceRes>>
        {
            Result = await q.ToListAsync()
        };

        // An empty list still comes back as the result, but the status is set to NoContent.
        if (!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);

        return status;
    }

    public async Task<StatusDto<IEnumerable<DeviceRes>>> GetAllAsync(DeviceType typ)
    {
        var status = new StatusDto<IEnumerable<DeviceRes>>
        {
            Result = await GetQuery(w => w.CihazTuru == typ).ToListAsync()
        };

        if (!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);

        return status;

    }

    public async Task<StatusDto<IEnumerable<DeviceRes>>> GetAllInfusionsForOrder()
    {
        // The constant defaults to false, so when it is unset the method returns the NOT_ACTIVE
        // failure and not an empty list.
        if(await _programConstantsSvc.GetAsBooleanAsync("ORDER_YOGUNBAKIM_CIHAZ_SEC_AKTIF",false))
        {
            return await GetAllAsync(DeviceType.Infusion);
        }
        else
        {
            return new()
            {
                IsSuccess = false,
                Msg = _localizer["OrderInfusionDeviceSelectionIsNotActive"],
                Detail = "NOT_ACTIVE"                
            };
        }
    }

    /// <summary>
    /// Builds one row per device type. Active comes from Aktif == 1, so a type with Aktif values 1,
    /// 0 and 1 gives Count 3, ActiveCount 2 and PassiveCount 1.
    /// </summary>
    public async Task<StatusDto<IEnumerable<DeviceSummaryDto>>> SummaryInfoAsync()
    {
        StatusDto<IEnumerable<DeviceSummaryDto>> status = new()
        {
            Result = await GetQuery().GroupBy(g => g.DeviceType).Select(s => new DeviceSummaryDto
            {
                DeviceType = s.Key,
                Count = s.Count(),
                ActiveCount = s.Count(w => w.Active == true),
                PassiveCount = s.Count(w => w.Active != true)
            }).ToListAsync()
        };
        return status;
    }

    /// <summary>
    /// Returns one row per device, not one per model. Each row has Count 1 and a 1 in exactly one
    /// of ActiveCount or PassiveCount, and the caller adds them up.
    /// </summary>
    public async Task<StatusDto<IEnumerable<DeviceSummaryDetailDto>>> SummaryInfoDetailAsync(DeviceType deviceType)
    {
        StatusDto<IEnumerable<DeviceSummaryDetailDto>> status = new()
        {
            Result = await GetQuery(w => w.CihazTuru == deviceType).Select(s => new DeviceSummaryDetailDto
            {
                DeviceType = s.DeviceType,
                ModelName = s.Model,
                Count =1,
                ActiveCount = s.Active ==true ? 1 : 0,
                PassiveCount = s.Active != true ? 1 : 0
            }).ToListAsync()
        };

        return status;
    }

    private IQueryable<DeviceRes> GetQuery(Expression<Func<YbCihazTanim, bool>>? predicate = null)
    {
        // A null SabitKurumId counts as institution 1, so such rows are shown only to users of
        // institution 1.
        IQueryable<YbCihazTanim> q = _context.YbCihazTanim.Where(w => (w.SabitKurumId ?? 1) == _currentUserSvc.InstutionId);
        if (predicate != null)
            q = q.Where(predicate);

        // ToDto is an expression tree, so EF Core can turn the projection into SQL and later Where
        // calls on DeviceRes fields still run on the server.
        return q.Select(ToDto());
    }
    protected override async Task AddValidAsync(StatusDto<DeviceRes> status, DeviceReq dto)
    {
        if (string.IsNullOrEmpty(dto.Model))
            status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto.Model)]);
        if (string.IsNullOrEmpty(dto.SerialNo))
            status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto.SerialNo)]);

        // This duplicate check reads the whole table without the institution filter, so a serial
        // number used in another institution also gives Conflict.
        if (await _context.YbCihazTanim.AnyAsync(a => a.SeriNo == dto.SerialNo))
            status.Set(HttpStatusCode.Conflict, nameof(dto.SerialNo));
    }

    protected override void AddOtherProperty(YbCihazTanim entity)
    {
        base.AddOtherProperty(entity);

        // Stamps the new row with the creating user's institution, which makes it visible to that
        // user through GetQuery.
        entity.SabitKurumId = _currentUserSvc.InstutionId;
    }

    protected override void Delete(ref YbCihazTanim entity)
    {
        // Removes the row from the DbSet, so the record is deleted when the context saves.
        Table.Remove(entity);
    }

    protected override void ToEntity(ref YbCihazTanim entity, DeviceReq dto)
    {
        entity.BaglantiTuru = dto.ConType;
        entity.CihazTuru = dto.DeviceType;
        entity.MarkaAdi = dto.Trademark;
        entity.ModelAdi = dto.Model;
        entity.PcAdi = dto.PcName;
        entity.SeriNo = dto.SerialNo;
        entity.LanronixCihazId = dto.LanronixId;
        entity.TcpClIp = dto.ClientIp;
        entity.TcpClPort = dto.ClientPort;
        entity.TcpServPort = dto.ServerPort;
        // Only an explicit false stores 0. Both null and true store 1.
        entity.Aktif = dto.Active != false ? 1 : 0;
    }

    protected override Expression<Func<YbCihazTanim, DeviceRes>> ToDto()
    {
        return dev => new()
        {
            Model = dev.ModelAdi,
            ClientIp = dev.TcpClIp,
            ClientPort = dev.TcpClPort,
            ConType = dev.BaglantiTuru,
            DeviceId = dev.Id,
            DeviceType = dev.CihazTuru,
            LanronixId = dev.LanronixCihazId,
            SerialNo = dev.SeriNo,
            ServerPort = dev.TcpServPort,
            Trademark = dev.MarkaAdi,
            PcName = dev.PcAdi,
            Active = dev.Aktif == 1,
        };
    }
}
