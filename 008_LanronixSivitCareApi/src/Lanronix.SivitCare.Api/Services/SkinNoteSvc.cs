/*
 * Stores skin notes per protocol number by filling in the hooks of a generic CRUD base class:
 * checks before an add, extra fields set on add, lookup by id, soft delete, and mapping requests
 * to entities and entities to DTOs. Notes are only flagged as deleted, never removed, so every
 * read here skips flagged rows and treats a null flag as not deleted.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;

using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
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

public class SkinNoteSvc : CrudSvc<IcSkinNote, SkinNoteDto, SkinNoteReq>, ISkinNoteSvc
{
    public SkinNoteSvc(SivitCareContext context,
                       IStringLocalizer<SivitCareRes> localizer,
                       ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc) { }

    protected override DbSet<IcSkinNote> Table => _context.IcSkinNote;

    public async Task<StatusDto<IEnumerable<SkinNoteDto>>> GetAllAsync(int protocolNo)
    {
        var status = new StatusDto<IEnumerable<SkinNoteDto>>();
        // When no live notes match, the result is an empty list and the status is NoContent.
        status.Result = await _context.IcSkinNote.Where(w => w.ProtokolNo == protocolNo && (w.Deleted ?? 0) == 0).Select(ToDto()).ToListAsync();
        if (!status.Result.Any())
            status.Set(HttpStatusCode.NoContent);
        return status;
    }

    protected override async Task AddValidAsync(StatusDto<SkinNoteDto> status, SkinNoteReq dto)
    {
        // An add is valid only if an Onkayit row with YatPol "Y" has this protocol number;
        // otherwise the status becomes NotFound.
        var valid = await _context.Onkayit.AnyAsync(a => a.YatPol == "Y" && a.YprotokolNo == dto.ProtocolNo);
        if (!valid)
            status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "ProtocolNo"]);
    }
    protected override void AddOtherProperty(IcSkinNote entity)
    {
        base.AddOtherProperty(entity);
        entity.TransactionByUser = _currentUserSvc.UserId;
        entity.YatPol = "Y";
    }
    protected override async Task<IcSkinNote> GetEntityByIdAsync(int id)
    {
        // Soft-deleted rows yield null here, so they look missing.
        return await Table.FirstOrDefaultAsync(f => f.Id == id && (f.Deleted ?? 0) == 0);
    }
    protected override void Delete(ref IcSkinNote entity)
    {
        // The row is flagged rather than removed, and both queries in this class filter it out.
        entity.Deleted = 1;
        entity.DeleteDate = DateTime.Now;
    }

    protected override void ToEntity(ref IcSkinNote entity, SkinNoteReq dto)
    {
        entity.Not = dto.Note;
        // A null request date falls back to the current local time.
        entity.TransactionDate = dto.Date ?? DateTime.Now;
        entity.ProtokolNo = dto.ProtocolNo;
    }
    protected override Expression<Func<IcSkinNote, SkinNoteDto>> ToDto()
    {
        // User is read through a subquery on Kullanicilar by TransactionByUser and is null when no
        // user matches.
        return note => new()
        {
            Date = note.TransactionDate,
            Id = note.Id,
            Note = note.Not,
            ProtocolNo = note.ProtokolNo,
            User = _context.Kullanicilar.Where(w => w.Id == note.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault(),
        };
    }

}
