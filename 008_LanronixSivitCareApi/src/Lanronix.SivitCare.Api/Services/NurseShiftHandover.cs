/*
 * Manages nurse shift handover records on top of a generic CRUD service. The handing-over nurse's
 * request is mapped onto the entity by ToEntity, and a second nurse later takes the record over
 * through NurseShiftPickup, which stamps the receiver, pickup time and note. Listing and checks
 * are limited to records where the current user is the giver or the receiver. The operating-room
 * flag is stored as a "T"/"F" string and converted to and from bool in ToEntity and ToDto. Once a
 * record has a pickup time, DeleteAsync and NurseShiftDeliveryControl no longer find it.
 */
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Model.Constants;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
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
public class NurseShiftHandover : CrudSvc<HemsireNobetTeslim, NurseShiftHandoverRes, NurseShiftHandoverReq>, INurseShiftHandover
{
    public NurseShiftHandover(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    protected override void Delete(ref HemsireNobetTeslim entity)
    {
        Table.Remove(entity);
    }

    public async Task<StatusDto<bool>> DeleteAsync(int id)
    {
        StatusDto<bool> status = new();
        // Only records not yet picked up match, so an unknown id and a picked-up handover both
        // return Result false with an untouched status.
        HemsireNobetTeslim? entity = await Table.FirstOrDefaultAsync(x => x.Id == id && x.TeslimAlmaTarihi == null);
        status.Result = false;
        if (entity is null)
            return status;
        // DeleteValid can fail by returning false or by marking the status unsuccessful, so both
        // are checked before anything is removed.
        if (!await DeleteValid(status, entity))
            return status;
        if (!status.IsSuccess)
            return status;
        Delete(ref entity);
        await _context.SaveChangesAsync();
        // SaveChangeAfter runs only once the removal has been saved.
        SaveChangeAfter(entity);
        status.Result = true;
        return status;
    }


    public async Task<StatusDto<IEnumerable<NurseShiftHandoverRes>>> GetNurseShifts(DateTime? startDate, DateTime? endDate)
    {
        StatusDto<IEnumerable<NurseShiftHandoverRes>> status = new();
        IQueryable<HemsireNobetTeslim> query = Table.Where(q => q.TeslimAlan == Convert.ToDecimal(_currentUserSvc.UserId) || q.TeslimEden == Convert.ToDecimal(_currentUserSvc.UserId));
        // The date filters are applied independently and each accepts either timestamp. With start
        // day 10 and end day 20, a record handed over on day 5 and picked up on day 25 passes
        // both: pickup date for the start and handover date for the end.
        if (startDate.HasValue)
            query = query.Where(q => q.TeslimAlmaTarihi >= startDate || q.TeslimEtmeTarihi >= startDate);
        if (endDate.HasValue)
            query = query.Where(q => q.TeslimAlmaTarihi <= endDate || q.TeslimEtmeTarihi <= endDate);
        status.Result = await query.Select(ToDto()).ToListAsync();
        // An empty list is still returned as Result, with the status set to NoContent.
        if (!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);
        return status;
    }

    public async Task<StatusDto<bool>> NurseShiftPickup(int Id, string Note)
    {
        StatusDto<bool> status = new();
        HemsireNobetTeslim? handover = await GetEntityByIdAsync(Id);
        if (handover is null)
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", Id]);
        // Any existing receiver, time and note are overwritten by the current user and local time.
        handover.TeslimAlan = Convert.ToDecimal(_currentUserSvc.UserId);
        handover.TeslimAlmaTarihi = DateTime.Now;
        handover.TeslimAlanNot = Note;
        var result = await _context.SaveChangesAsync();
        // Result is true only if the save wrote at least one row.
        status.Result = result > 0;
        return status;
    }

    public async Task<StatusDto<bool>> NurseShiftDeliveryControl(int PolserAlt)
    {
        StatusDto<bool> status = new();
        // Matches only an open operating-room ("T") handover for this PolserAlt in which the
        // current user is giver or receiver.
        var result = await Table.FirstOrDefaultAsync(x => x.PolserAlt == PolserAlt && x.Ameliyathane == "T" && (x.TeslimAlan == Convert.ToDecimal(_currentUserSvc.UserId) || x.TeslimEden == Convert.ToDecimal(_currentUserSvc.UserId)) && x.TeslimAlmaTarihi == null);

        status.Result = true;
        if (result is null)
        {
            status.Result = false;
            return status;
        }
        return status;
    }
    protected override void ToEntity(ref HemsireNobetTeslim entity, NurseShiftHandoverReq dto)
    {

        // A null or false flag is stored as "F".
        entity.Ameliyathane = dto.Ameliyathane == true ? "T" : "F";
        entity.PolserAlt = dto.PolserAlt;
        entity.TeslimEden = dto.TeslimEden;
        entity.TeslimEdenNot = dto.TeslimEdenNot;
        entity.TeslimEtmeTarihi = dto.TeslimEtmeTarihi;

    }

    protected override Task AddValidAsync(StatusDto<NurseShiftHandoverRes> status, NurseShiftHandoverReq dto)
    {
        // Adding performs no extra validation.
        return Task.CompletedTask;
    }

    protected override Expression<Func<HemsireNobetTeslim, NurseShiftHandoverRes>> ToDto()
    {
        return entity => new NurseShiftHandoverRes
        {
            Id = entity.Id,
            Ameliyathane = entity.Ameliyathane == "T",
            PolserAlt = entity.PolserAlt,
            TeslimAlan = entity.TeslimAlan,
            TeslimEden = entity.TeslimEden,
            TeslimAlanNot = entity.TeslimAlanNot,
            TeslimAlmaTarihi = entity.TeslimAlmaTarihi,
            TeslimEdenNot = entity.TeslimEdenNot,
            TeslimEtmeTarihi = entity.TeslimEtmeTarihi

        };
    }
    protected override DbSet<HemsireNobetTeslim> Table => _context.HemsireNobetTeslim;



}
