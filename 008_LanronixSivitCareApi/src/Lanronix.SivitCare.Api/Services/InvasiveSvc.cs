/*
 * Keeps Invasive records for a protocol number on top of the generic CrudSvc, overriding its
 * table, validation, audit stamping, soft delete, mapping and post-insert hooks. Reads skip
 * soft-deleted rows, treating a null Deleted as 0. EjectAsync stamps the Cikaran fields, and the
 * two date checks compare PlanlananDegisimTarihi of rows that have not been ejected with the
 * current time. After an insert, a job rule assignment is created for the matching Onkayit row.
 * One ToDto expression serves both database queries and in-memory mapping.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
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
using System.Net;
using CreateRuleAssignDto = Lanronix.SivitCare.Api.Model.Dto.CreateRuleAssignDto;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

namespace Lanronix.SivitCare.Api.Services;

public class InvasiveSvc : CrudSvc<Invasive, InvasiveDto, InvasiveReq>, IInvasiveSvc
{
    private readonly IJobRuleAssignSvc _jobRuleAssignSvc;

    public InvasiveSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IJobRuleAssignSvc jobRuleAssignSvc)
        : base(context, localizer, currentUserSvc)
    {
        _jobRuleAssignSvc = jobRuleAssignSvc;
    }

    protected override DbSet<Invasive> Table => _context.Invasive;

    public async Task<StatusDto<IEnumerable<InvasiveDto>>> GetAllAsync(int protocolNo)
    {
        StatusDto<IEnumerable<InvasiveDto>> status = new();
        // Ordering comes after Select, so it sorts on the DTO's RecordDate, which ToDto maps from
        // TransactionDate.
        status.Result = await _context.Invasive.Where(w => w.ProtokolNo == protocolNo && (w.Deleted ?? 0) == 0)
            .Select(ToDto())
            .OrderByDescending(o => o.RecordDate)
            .ToListAsync();

        // An empty list is still returned as Result, with the status changed to NoContent.
        _ = status.Result.Any() ? status : status.Set(HttpStatusCode.NoContent);

        return status;
    }
    public async Task<StatusDto<IEnumerable<InvasiveDto>>> GetBodyAreasAsync(int protocolNo)
    {
        var status = new StatusDto<IEnumerable<InvasiveDto>>();

        // Only rows whose Cikaran is null and whose TakilmaYeri is set are returned.
        status.Result = await _context.Invasive
            .Where(w => w.ProtokolNo == protocolNo && (w.Deleted ?? 0) == 0 && w.Cikaran == null && w.TakilmaYeri != null)
            .Select(ToDto())
            .ToListAsync();

        return !status.Result.Any() ? status.Set(HttpStatusCode.NoContent) : status;
    }

    public async Task<StatusDto<InvasiveDto>> EjectAsync(InvasiveEjectReq dto)
    {
        StatusDto<InvasiveDto> status = new();

        if (dto == null)
            return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", nameof(dto)]);
        
        // A second ejection of the same record overwrites the earlier Cikaran, time and reason.
        var entity = await Table.FirstOrDefaultAsync(k => k.Id == dto.Id);

        if (entity == null)
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.Id]);

        entity.Cikaran = _currentUserSvc.UserId;
        entity.CikarilmaTarihi = DateTime.Now;
        entity.CikarilmaNedeni = dto.Reason;

        await _context.SaveChangesAsync();

        // Compiling maps the tracked entity in memory, and the Kullanicilar name lookups inside
        // ToDto then run as separate synchronous queries.
        status.Result = ToDto().Compile().Invoke(entity);

        return status;
    }

    public async Task<StatusDto<bool>> HasExpiredInvasiveAsync(int protocolNo)
    {
        StatusDto<bool> status = new();

        // The comparison is strict, so a change time equal to the current moment counts as
        // upcoming rather than expired.
        status.Result = await GetInvasiveDateToChangeQuery(protocolNo)
            .AnyAsync(x => x.DateToChange < DateTime.Now);

        return status;
    }

    public async Task<StatusDto<bool>> HasUpcomingInvasiveChangeAsync(int protocolNo)
    {
        // The window is inclusive at both ends: at 10:00, a change due at 10:00 the next day
        // counts. Because this check uses >= now and the expired check uses < now, no row matches
        // both.
        DateTime twentyFourHoursLater = DateTime.Now.AddHours(24);

        StatusDto<bool> status = new();

        status.Result = await GetInvasiveDateToChangeQuery(protocolNo)
            .AnyAsync(x => x.DateToChange >= DateTime.Now && x.DateToChange <= twentyFourHoursLater);

        return status;
    }

    private IQueryable<InvasiveDto> GetInvasiveDateToChangeQuery(int protocolNo)
    {
        // All three ejection fields must be null and a planned change date must exist. EF
        // translates the later DateToChange filter through the projection.
        return _context.Invasive.Where(w => w.ProtokolNo == protocolNo && (w.Deleted ?? 0) == 0 && w.Cikaran == null && w.CikarilmaTarihi == null && w.CikarilmaNedeni == null && w.PlanlananDegisimTarihi != null).Select(ToDto());
    }

    protected override async Task AddValidAsync(StatusDto<InvasiveDto> status, InvasiveReq dto)
    {
        // The ProtocolNo must belong to an Onkayit row with YatPol "Y". Otherwise the status is
        // set to NotFound.
        if (!await _context.Onkayit.AnyAsync(a => a.YatPol == "Y" && a.YprotokolNo == dto.ProtocolNo))
        {
            status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "ProtocolNo"]);
        }
    }

    protected override void AddOtherProperty(Invasive entity)
    {
        base.AddOtherProperty(entity);

        // YatPol is fixed to "Y", the same value the validation and InsertAfterAsync use to find
        // the Onkayit row.
        entity.TransactionDate = DateTime.Now;
        entity.TransactionByUser = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.YatPol = "Y";
    }

    protected override async Task<Invasive> GetEntityByIdAsync(int id)
    {
        // Soft-deleted rows are hidden from lookups by id.
        return await Table.FirstOrDefaultAsync(f => f.Id == id && (f.Deleted ?? 0) == 0);
    }

    protected override void Delete(ref Invasive entity)
    {
        // The row is only flagged and kept, and a later save persists the flag.
        entity.Deleted = 1;
        entity.DeleteDate = DateTime.Now;
    }

    protected override void ToEntity(ref Invasive entity, InvasiveReq dto)
    {       
        // Audit, ejection and Deleted fields are left alone, so an update keeps them.
        entity.Girisim = dto.Intervention;
        entity.ProtokolNo = dto.ProtocolNo;
        entity.TakilanTarih = dto.Date;
        entity.TupNo = dto.TubeNo;
        entity.Grup = dto.Group;
        entity.TupSeviyesi = dto.TubeLevel;
        entity.TakilmaYeri = dto.BodyArea;
        entity.PlanlananDegisimTarihi = dto.DateToChange;
        entity.IslemYapanAciklama = dto.Description;
    }

    protected override Expression<Func<Invasive, InvasiveDto>> ToDto()
    {
        // A null Grup becomes InvasiveGroup.Belirsiz and a null ProtokolNo becomes 0. User and
        // EjectedBy are null when no Kullanicilar row matches.
        return invasive => new InvasiveDto
        {
            Intervention = invasive.Girisim,
            Group = invasive.Grup.GetValueOrDefault(InvasiveGroup.Belirsiz),
            Id = invasive.Id,
            RecordDate = invasive.TransactionDate,
            ProtocolNo = invasive.ProtokolNo ?? 0,
            Date = invasive.TakilanTarih,
            TubeNo = invasive.TupNo,
            TubeLevel = invasive.TupSeviyesi,
            BodyArea = invasive.TakilmaYeri,
            DateToChange = invasive.PlanlananDegisimTarihi,
            User = _context.Kullanicilar.Where(w => w.Id == invasive.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault(),
            EjectedDate = invasive.CikarilmaTarihi,
            EjectedReason = invasive.CikarilmaNedeni,
            EjectedBy = _context.Kullanicilar.Where(w => w.Id == invasive.Cikaran).Select(s => s.AdSoyad).FirstOrDefault(),
            Description = invasive.IslemYapanAciklama
        };
    }

    protected override async Task InsertAfterAsync(Invasive entity, InvasiveReq dto)
    {
        await base.InsertAfterAsync(entity, dto);

        // FirstOrDefaultAsync on an int projection yields 0 when no row exists, which the check
        // below treats as absent.
        var onKayitId = await _context.Onkayit
                                        .Where(w => w.YatPol == "Y" && w.YprotokolNo == entity.ProtokolNo)
                                        .Select(s => s.Id)
                                        .FirstOrDefaultAsync();

        if (onKayitId <= 0)
            return;

        // ProcessDate uses the TransactionDate stamped in AddOtherProperty, with the
        // RegistrationCompleted trigger type.
        await _jobRuleAssignSvc.CreateAsync(new CreateRuleAssignDto()
        {
            ProcessDate = entity.TransactionDate,
            PreRegisterId = onKayitId,
            TriggerTimeType = TriggerTimeType.RegistrationCompleted
        });
    }
}
