/*
 * Manages the links between patient visits and devices as a CRUD service over YbHastaCihaz,
 * filling in hooks that the CrudSvc base class calls. Listing first confirms the visit exists,
 * then projects each link into a response that pulls device details and user names through
 * subqueries. Adding a link is validated against the ventilation method, a duplicate active link
 * and another active device of the same type. Removing a link records a disconnect time and user,
 * and a null AyrilmaTarihi is what marks a link as still connected throughout this class.
 */
using System.Linq.Expressions;
using System.Net;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Lanronix.SivitCare.Api.Model.Dto.Response;

namespace Lanronix.SivitCare.Api.Services;

public class PatientDeviceSvc : CrudSvc<YbHastaCihaz, PatientDeviceRes, PatientDeviceReq>, IPatientDeviceSvc
{
    public PatientDeviceSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {

    }

    protected override DbSet<YbHastaCihaz> Table => _context.YbHastaCihaz;


    /// <summary>
    /// Returns NotFound when the visit id is unknown, and NoContent with an empty list when the
    /// visit has no links.
    /// </summary>
    public async Task<StatusDto<IEnumerable<PatientDeviceRes>>> GetAllAsync(int visitId, bool onlyConnected)
    {
        var status = new StatusDto<IEnumerable<PatientDeviceRes>>();

        if (!await _context.Onkayit.AnyAsync(w => w.Id == visitId)) //burada id olarak onkayit gönderiliyor. Bu da hasta kayıt demektir
            return status.Set(HttpStatusCode.NotFound, _localizer.GetString("NotFoundDatabase", "visitId"));

        var query = Table
            .Where(w => w.OnkayitId == visitId).Select(ToDto());

        // The filter runs after projection, on RemoveDate, which maps from AyrilmaTarihi, so only
        // links that have not been disconnected remain.
        if (onlyConnected)
            query = query.Where(w => w.RemoveDate == null);

        status.Result = await query.ToListAsync();

        if (!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);


        return status;
    }


    protected override async Task AddValidAsync(StatusDto<PatientDeviceRes> status, PatientDeviceReq dto)
    {
        // If the device is missing or inactive, deviceType falls back to the enum's default value.
        var deviceType = await _context
            .YbCihazTanim.Where(a => a.Id == dto.DeviceId && a.Aktif == 1).Select(s => s.CihazTuru)
            .FirstOrDefaultAsync();

        // Only ventilators need a method, and it must be positive and match an active SkrsSabit
        // code under system number 1034.
        if (deviceType == DeviceType.Ventilator &&
            (dto.VentilationMethod <= 0 ||
             !await _context.SkrsSabit.AnyAsync(w => w.SbrsSistemNo == 1034 &&
                                                     w.Kodu == dto.VentilationMethod && w.Aktif == 1)))
        {
            status.Set(HttpStatusCode.NotFound,
                _localizer.GetString("NotFoundDatabase", "VentilationMethod"));
            return;
        }

        // A device cannot be attached twice at once to the same visit, but a disconnected earlier
        // link does not block a new one.
        if (_context.YbHastaCihaz.Any(a => a.OnkayitId == dto.PreRegisterId && a.CihazId == dto.DeviceId && a.AyrilmaTarihi == null))
        {
            status.Set(HttpStatusCode.Conflict, "DeviceId-PreRegisterId");
            return;
        }

        // For example, if the visit already has active ventilator A, adding ventilator B returns
        // Conflict.
        if (await IsOtherDevicesOfSameTypeConnected(dto,deviceType))
        {
            status.Set(HttpStatusCode.Conflict, _localizer.GetString("OtherDeviceNotMatched"));
        }
    }

    private async Task<bool> IsOtherDevicesOfSameTypeConnected(PatientDeviceReq dto, DeviceType deviceType)
    {
        // The cast to int? gives both join keys the same type as CihazId. Only active device
        // definitions count.
        return await _context.YbHastaCihaz.Join(_context.YbCihazTanim,
                yb => yb.CihazId,
                ct => (int?)ct.Id,
                (yb, ct) => new { yb, ct })
            .Where(h => h.yb.OnkayitId == dto.PreRegisterId &&   //devices of selected patient.
                        h.yb.AyrilmaTarihi == null &&
                        h.ct.CihazTuru == deviceType &&
                        h.ct.Aktif == 1)
            .Select(h => h.yb.Id).AnyAsync();
    }

    /// <summary>
    /// Sets the disconnect time and user on the entity. A non-null AyrilmaTarihi is what the
    /// listing filter and the add checks treat as disconnected.
    /// </summary>
    protected override void Delete(ref YbHastaCihaz entity)
    {
        entity.AyrilmaTarihi = DateTime.Now;
        entity.AyiranKullanici = _currentUserSvc.UserId;
    }

    /// <summary>
    /// Base values are set first, then the connect and operation times use local time, and the
    /// operator is stamped for later display as AddUser.
    /// </summary>
    protected override void AddOtherProperty(YbHastaCihaz entity)
    {
        base.AddOtherProperty(entity);
        entity.BaglanmaTarihi = DateTime.Now;
        entity.IslemTarihi = DateTime.Now;
        entity.IslemYapan = _currentUserSvc.UserId;
    }

    /// <summary>
    /// Copies only the request fields; the timestamps and users are set by the add and delete
    /// hooks.
    /// </summary>
    protected override void ToEntity(ref YbHastaCihaz entity, PatientDeviceReq dto)
    {

        entity.OnkayitId = dto.PreRegisterId;
        entity.CihazId = dto.DeviceId;
        entity.VentilasyonYontemi = dto.VentilationMethod;
    }

    protected override Expression<Func<YbHastaCihaz, PatientDeviceRes>> ToDto()
    {
        // Built as an expression so EF Core can turn it into SQL. Device and user names come back
        // null when no matching row exists, and Active turns the integer flag into a bool.
        return dev => new PatientDeviceRes
        {
            Id = dev.Id,
            Device = _context.YbCihazTanim
                .Where(w => w.Id == dev.CihazId)
                .Select(s => new DeviceRes
                {
                    Model = s.ModelAdi,
                    ClientIp = s.TcpClIp,
                    ClientPort = s.TcpClPort,
                    ConType = s.BaglantiTuru,
                    DeviceId = s.Id,
                    DeviceType = s.CihazTuru,
                    LanronixId = s.LanronixCihazId,
                    SerialNo = s.SeriNo,
                    ServerPort = s.TcpServPort,
                    Trademark = s.MarkaAdi,
                    PcName = s.PcAdi,
                    Active = s.Aktif == 1,
                })
                .FirstOrDefault(),
            AddUser = _context.Kullanicilar.Where(w => w.Id == dev.IslemYapan).Select(s => s.AdSoyad)
                .FirstOrDefault(),
            AddDate = dev.BaglanmaTarihi,
            RemoveDate = dev.AyrilmaTarihi,
            RemoveUser = _context.Kullanicilar.Where(w => w.Id == dev.AyiranKullanici).Select(s => s.AdSoyad)
                .FirstOrDefault()
        };
    }


}
