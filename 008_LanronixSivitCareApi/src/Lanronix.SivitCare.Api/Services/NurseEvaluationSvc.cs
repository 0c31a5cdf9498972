/*
 * Serves nurse evaluations recorded against a protocol number, plugging into the generic CRUD base
 * by overriding its table, validation, mapping and delete hooks. Reads skip rows whose Deleted
 * flag is set, treating a null flag as not deleted, and list newest first by transaction date.
 * Adds require an inpatient record for the protocol and stamp the current user, session and
 * inpatient marker.
 */
using System.Linq.Expressions;
using System.Net;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class NurseEvaluationSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
    ICurrentUserSvc currentUserSvc)
    : CrudSvc<IcNurseEvaluation, NurseEvaluationDto, NurseEvaluationReq>(context, localizer, currentUserSvc)
    , INurseEvaluationSvc
{
    protected override DbSet<IcNurseEvaluation> Table => _context.IcNurseEvaluation;

    /// <summary>
    /// An empty result is not an error: the caller gets an empty list with the status set to
    /// NoContent.
    /// </summary>
    public async Task<StatusDto<IEnumerable<NurseEvaluationDto>>> GetAllAsync(int protocolNo)
    {
        var status = new StatusDto<IEnumerable<NurseEvaluationDto>>
        {
            Result = await _context.IcNurseEvaluation
                .Where(w => w.ProtokolNo == protocolNo && (w.Deleted ?? 0) == 0)
                .OrderByDescending(o => o.TransactionDate)
                .Select(ToDto())
                .ToListAsync()
        };

        if (!status.Result.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    public async Task<NurseEvaluationDto> GetLastAsync(int protocolNo)
    {
        // Uses the same filter and order as GetAllAsync, so it yields the newest live evaluation,
        // or null when there is none.
        return await _context.IcNurseEvaluation
            .Where(w => w.ProtokolNo == protocolNo && (w.Deleted ?? 0) == 0)
            .OrderByDescending(o => o.TransactionDate)
            .Select(ToDto())
            .FirstOrDefaultAsync();
    }

    protected override async Task AddValidAsync(StatusDto<NurseEvaluationDto> status, NurseEvaluationReq dto)
    {
        // Only a record with YatPol "Y" counts, so a protocol that exists under another YatPol
        // value still fails with NotFound.
        if (!await _context.Onkayit.AnyAsync(a => a.YatPol == "Y" && a.YprotokolNo == dto.ProtocolNo))
        {
            status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "ProtocolNo"]);
        }
    }

    protected override void AddOtherProperty(IcNurseEvaluation entity)
    {
        // The base values are set first, so the user, session and YatPol assignments below take
        // precedence over anything it sets.
        base.AddOtherProperty(entity);

        entity.TransactionByUser = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.YatPol = "Y";
    }

    protected override async Task<IcNurseEvaluation> GetEntityByIdAsync(int id)
    {
        // A soft-deleted row comes back as null here, exactly like a missing id.
        return await Table
            .FirstOrDefaultAsync(f => f.Id == id && (f.Deleted ?? 0) == 0);
    }

    protected override void Delete(ref IcNurseEvaluation entity)
    {
        entity.Deleted = 1;
        entity.DeleteDate = DateTime.Now;
    }

    protected override Expression<Func<IcNurseEvaluation, NurseEvaluationDto>> ToDto()
    {
        // User is a correlated lookup inside the query, giving null when no user matches, and a
        // null ProtokolNo maps to 0.
        return evaluation => new NurseEvaluationDto
        {
            Date = evaluation.TransactionDate,
            Evaluation = evaluation.Degerlendirme,
            Id = evaluation.Id,
            ProtocolNo = evaluation.ProtokolNo == null ? 0 : evaluation.ProtokolNo.Value,
            User = _context.Kullanicilar
                .Where(w => w.Id == evaluation.TransactionByUser)
                .Select(s => s.AdSoyad)
                .FirstOrDefault(),

        };
    }

    protected override void ToEntity(ref IcNurseEvaluation entity, NurseEvaluationReq dto)
    {
        entity.Degerlendirme = dto.Evaluation;
        // A request without a Date is stamped with the server's local time.
        entity.TransactionDate = dto.Date ?? DateTime.Now;
        entity.ProtokolNo = dto.ProtocolNo;
    }
}
