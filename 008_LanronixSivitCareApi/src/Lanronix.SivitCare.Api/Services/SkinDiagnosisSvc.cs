/*
 * Create, list and delete logic for IcSkinDiagnosis records tied to a protocol number, built on
 * CrudSvc. The base class drives the operation flow and calls the overrides here for validation,
 * entity mapping, extra fields, deletion and DTO projection. Listing by protocol returns records
 * newest first and flags an empty list as NoContent. Adding requires a matching Onkayit row whose
 * YatPol is "Y", and new records are stamped with the current user and session.
 */
using System.Linq.Expressions;
using System.Net;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class SkinDiagnosisSvc : CrudSvc<IcSkinDiagnosis, SkinDiagnosisDto, SkinDiagnosisReq>, ISkinDiagnosisSvc
{
    public SkinDiagnosisSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
        ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    /// <summary>
    /// Gives the base CRUD operations the DbSet they work on.
    /// </summary>
    protected override DbSet<IcSkinDiagnosis> Table => _context.IcSkinDiagnosis;

    public async Task<StatusDto<IEnumerable<SkinDiagnosisDto>>> GetAllAsync(int protocolNo)
    {
        var status = new StatusDto<IEnumerable<SkinDiagnosisDto>>();
        // Filtering, ordering and the ToDto projection all run in one database query, including
        // the user name subquery.
        status.Result = await
            _context.IcSkinDiagnosis.Where(w => w.ProtokolNo == protocolNo).OrderByDescending(d=>d.TransactionDate)
                .Select(ToDto()).ToListAsync();
        // An empty list is still returned as Result, with the status set to 204 NoContent.
        if (!status.Result.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    protected override async Task AddValidAsync(StatusDto<SkinDiagnosisDto> status, SkinDiagnosisReq dto)
    {
        // The protocol must exist as YprotokolNo on an Onkayit row whose YatPol is "Y".
        var hasProtocolNo = await _context.Onkayit.AnyAsync(a =>
            a.YatPol == "Y"
            && a.YprotokolNo == dto.ProtocolNo
        );
        if (!hasProtocolNo)
        {
            // No exception is thrown here; the failure is reported only through the status.
            status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "ProtocolNo"]);
        }
    }

    protected override void AddOtherProperty(IcSkinDiagnosis entity)
    {
        // Base properties are applied first, then user id, session id and YatPol "Y", which
        // matches the filter used in AddValidAsync.
        base.AddOtherProperty(entity);
        entity.TransactionByUser = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.YatPol = "Y";
    }

    protected override void Delete(ref IcSkinDiagnosis entity)
    {
        // The row is removed outright rather than flagged, and it is gone once the context saves.
        Table.Remove(entity);
    }

    protected override void ToEntity(ref IcSkinDiagnosis entity, SkinDiagnosisReq dto)
    {
        entity.Deger = dto.Value.GetEnumValue<SkinType>();
        entity.BasiYarasi = dto.PressureSores;
        entity.DegerAciklama = dto.ValueDescription;
        // A missing date falls back to the server's local time at the moment of mapping.
        entity.TransactionDate = dto.Date ?? DateTime.Now;
        entity.ProtokolNo = dto.ProtocolNo;
    }

    protected override Expression<Func<IcSkinDiagnosis, SkinDiagnosisDto>> ToDto()
    {
        // Built as an expression tree so EF can translate it. A null ProtokolNo maps to 0, and
        // User comes from a correlated lookup in Kullanicilar that yields null when no user
        // matches.
        return diagnosis => new SkinDiagnosisDto
        {
            Date = diagnosis.TransactionDate,
            Id = diagnosis.Id,
            ValueNumber = diagnosis.Deger,
            PressureSores = diagnosis.BasiYarasi,
            ProtocolNo = diagnosis.ProtokolNo ?? 0,
            ValueDescription = diagnosis.DegerAciklama,
            User = _context.Kullanicilar.Where(w => w.Id == diagnosis.TransactionByUser).Select(s => s.AdSoyad)
                .FirstOrDefault()
        };
    }
}
