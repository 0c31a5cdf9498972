/*
 * Stores and lists StrongKids screening records tied to a pre-registration, with the CRUD base
 * class calling the hooks overridden here. ToEntity maps an incoming request and works out the
 * total score. AddOtherProperty stamps protocol data from the matching pre-registration row, plus
 * the current user's session, user id and the current time. Reads go through the ToDto projection,
 * which EF turns into SQL together with a lookup of the recording user's name.
 */
using System.Linq.Expressions;
using System.Net;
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

namespace Lanronix.SivitCare.Api.Services;

public class StrongKidsSvc : CrudSvc<StrongKids, StrongKidsRes, StrongKidsReq>, IStrongKidsSvc
{
    public StrongKidsSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc) { }

    protected override DbSet<StrongKids> Table => _context.StrongKids;


    /// <summary>
    /// Returns every record for the given pre-registration. If there are none, the empty list is
    /// still the result, but the status is set to NoContent.
    /// </summary>
    public async Task<StatusDto<IEnumerable<StrongKidsRes>>> GetAllAsync(int preRegisterId)
    {
        var status = new StatusDto<IEnumerable<StrongKidsRes>>();

        status.Result = await Table
            .Where(w => w.OnkayitId == preRegisterId)
            .Select(ToDto())
            .ToListAsync();

        if (!status.Result.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    #region protected

    /// <summary>
    /// Adding needs no extra validation for this record type, so the hook finishes at once.
    /// </summary>
    protected override Task AddValidAsync(StatusDto<StrongKidsRes> status, StrongKidsReq dto)
        => Task.CompletedTask;

    /// <summary>
    /// The row is removed outright rather than flagged; here the removal is only tracked on the
    /// context.
    /// </summary>
    protected override void Delete(ref StrongKids entity)
        => Table.Remove(entity);

    #endregion

    #region private

    protected override void AddOtherProperty(StrongKids entity)
    {
        // Base properties are set first, then the protocol data is copied over. If no
        // pre-registration row matches, ProtokolNo and YatPol keep the values they already had.
        base.AddOtherProperty(entity);

        var protokol = _context.Onkayit
            .Where(w => w.Id == entity.OnkayitId)
            .Select(s => new { s.YatPol, s.YuklenenProtokol })
            .FirstOrDefault();

        if (protokol != null)
        {
            // A null uploaded protocol is stored as 0.
            entity.ProtokolNo = protokol.YuklenenProtokol.GetValueOrDefault();
            entity.YatPol = protokol.YatPol;
        }

        entity.OturumKodu = _currentUserSvc.Sid;
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
    }

    protected override void ToEntity(ref StrongKids entity, StrongKidsReq dto)
    {
        entity.OnkayitId = dto.PreRegisterId;
        entity.DoktorNotu = dto.DoctorNote;
        entity.HemsireNotu = dto.NurseNote;
        entity.DiyetisyenNotu = dto.DietitianNote;

        entity.DurumStabilMi = dto.IsStable.ToIntReturnZeroOne();
        entity.SuankiDurum = dto.CurrentStatus.ToIntReturnZeroOne();
        entity.DahadaKotulesirMi = dto.DoesItGetWorse.ToIntReturnZeroOne();
        entity.BesKotulesmeHizlanacakMi = dto.DoesItGetWorseSpeed.ToIntReturnOneTwo();

        // The first three answers add their stored values directly, but the speed answer counts
        // only when it is 1. For example, stored values 1, 0, 1 with speed 1 give a score of 3,
        // and the same values with speed 2 give 2.
        entity.ToplamSkor = entity.SuankiDurum.GetValueOrDefault() + entity.DurumStabilMi.GetValueOrDefault() +
                            entity.DahadaKotulesirMi.GetValueOrDefault() +
                            (entity.BesKotulesmeHizlanacakMi == 1 ? 1 : 0);
    }

    protected override Expression<Func<StrongKids, StrongKidsRes>> ToDto()
    {
        return k => new StrongKidsRes
        {
            Id = k.Id,
            CurrentStatus = k.SuankiDurum == 1,
            IsStable = k.DurumStabilMi == 1,
            PreRegisterId = k.OnkayitId,
            DoesItGetWorse = k.DahadaKotulesirMi == 1,
            DoesItGetWorseSpeed = k.BesKotulesmeHizlanacakMi == 1,
            Score = k.ToplamSkor.GetValueOrDefault(0),
            DietitianNote = k.DiyetisyenNotu,
            DoctorNote = k.DoktorNotu,
            NurseNote = k.HemsireNotu,
            Date = k.TransactionDate,
            User = _context.Kullanicilar.Where(w => w.Id == k.TransactionByUser).Select(us => us.AdSoyad)
                .FirstOrDefault()
        };
    }

    #endregion
}
