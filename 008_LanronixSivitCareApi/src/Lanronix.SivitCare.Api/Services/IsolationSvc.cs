/*
 * Serves isolation records for a protocol number by overriding the hooks of the generic CRUD base
 * for validation, stamping, lookup by id, deletion and mapping. Both reads share one query that
 * keeps only rows marked "Y" and not deleted, newest first, projected to DTOs inside the database
 * query. Delete marks the row with a flag and date rather than removing it here, and every lookup
 * skips flagged rows.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Services;

public class IsolationSvc : CrudSvc<IcIsolation, IsolationDto
    , IsolationReq>, IIsolationSvc
{
    public IsolationSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    protected override DbSet<IcIsolation> Table => _context.IcIsolation;

    public async Task<StatusDto<IEnumerable<IsolationDto>>> GetAllAsync(int protocolNo)
    {

        var res = new StatusDto<IEnumerable<IsolationDto>>
        {
            Result = await GetQuery(protocolNo).ToListAsync()
        };

        // An empty list still comes back as Result, with the status switched to NoContent.
        if (!res.Result.Any())
        {
            res.Set(System.Net.HttpStatusCode.NoContent);
        }

        return res;
    }

    public async Task<StatusDto<IsolationDto>> GetLatestAsync(int protocolNo)
    {
        var res = new StatusDto<IsolationDto>
        {
            Result = await GetQuery(protocolNo).FirstOrDefaultAsync()
        };

     

        // With no matching row Result is null and the status is left unchanged.
        return res;
    }

    private IQueryable<IsolationDto> GetQuery(int protocolNo)
    {
        // A null Deleted counts as not deleted, so only rows with Deleted set to a non-zero value
        // are hidden.
        return _context.IcIsolation.Where(w => w.ProtokolNo == protocolNo && w.YatPol == "Y" && (w.Deleted ?? 0) == 0)
                           .OrderByDescending(o => o.TransactionDate)
                           .Select(ToDto());
    }

    protected override async Task AddValidAsync(StatusDto<IsolationDto> status, IsolationReq dto)
    {
        // The protocol number must exist as a "Y" registration; otherwise NotFound is written to
        // the status.
        var validProtocol = await _context.Onkayit.AnyAsync(a => a.YatPol == "Y" && a.YprotokolNo == dto.ProtocolNo);
        if (!validProtocol)
        {
            status.Set(System.Net.HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "ProtocolNo"]);
        }
    }
    protected override void AddOtherProperty(IcIsolation entity)
    {
        base.AddOtherProperty(entity);
        entity.TransactionByUser = _currentUserSvc.UserId;
        entity.OturumId = _currentUserSvc.Sid;
        // Setting "Y" here matches the read filter, so added rows show up in GetAllAsync and
        // GetLatestAsync.
        entity.YatPol = "Y";
    }

    protected override async Task<IcIsolation> GetEntityByIdAsync(int id)
    {
        return await Table.FirstOrDefaultAsync(f => f.Id == id && (f.Deleted ?? 0) == 0);
    }

    protected override void Delete(ref IcIsolation entity)
    {
        entity.Deleted = 1;
        entity.DeleteDate = DateTime.Now;
    }
    protected override Expression<Func<IcIsolation, IsolationDto>> ToDto()
    {
        return iso => new IsolationDto
        {
            Date = iso.TransactionDate,
            Id = iso.Id,
            Description = iso.IzalasyonAciklama,
            IsIsolation = iso.IzalasyonIhtiyac == 1,
            IsolationTypeValue = iso.IzalasyonSekli,
            ProtocolNo = iso.ProtokolNo,
            User = _context.Kullanicilar.Where(w => w.Id == iso.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault(),
        };
    }
    protected override void ToEntity(ref IcIsolation entity, IsolationReq dto)
    {
        entity.TransactionDate = dto.Date ?? DateTime.Now;
        entity.IzalasyonAciklama = dto.Description;
        // Null counts as true: null gives 1, true gives 1, only false gives 0.
        entity.IzalasyonIhtiyac = dto.IsIsolation != false ? 1 : 0;
        entity.ProtokolNo = dto.ProtocolNo;
        entity.IzalasyonSekli = dto.IsolationTypes.GetEnumValue<IsolationType>();

    }

}
