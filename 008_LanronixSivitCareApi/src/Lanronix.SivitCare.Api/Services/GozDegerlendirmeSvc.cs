/*
 * Serves YbGozDegerlendirme records through the generic CrudSvc base by supplying the table, the
 * projection to GozDegerlendirmeRes, the copy from GozDegerlendirmeReq and the audit fields set on
 * add. GetAllByPreRegisterId lists the records of one OnkayitSirano, newest KayitTarihi first.
 * DeleteAsync looks a record up, runs the base delete checks, removes it, saves and then calls the
 * post-save hook. Each step of the delete can end early, returning the status built so far.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services;

public class GozDegerlendirmeSvc : CrudSvc<YbGozDegerlendirme, GozDegerlendirmeRes, GozDegerlendirmeReq>, IGozDegerlendirmeSvc
{
    public GozDegerlendirmeSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    protected override DbSet<YbGozDegerlendirme> Table => _context.YbGozDegerlendirme;

    public async Task<StatusDto<IEnumerable<GozDegerlendirmeRes>>> GetAllByPreRegisterId(int preRegisterId)
    {
        // The projection runs before the sort, so the sort uses the KayitTarihi that ToDto copies
        // into the response; dropping that field from ToDto would break this ordering.
        StatusDto<IEnumerable<GozDegerlendirmeRes>> statusDto = new()
        {
            Result = await Table
                        .Where(x => x.OnkayitSirano == preRegisterId)
                        .Select(ToDto())
                        .OrderByDescending(x => x.KayitTarihi)
                        .ToListAsync()
        };
        // Result is already a materialized list, so this check does not query again. An empty list
        // is still returned, with its status set to NoContent.
        if (!statusDto.Result.Any())
        {
            statusDto.Set(HttpStatusCode.NoContent);
        }
        return statusDto;
    }

    public async Task<StatusDto> DeleteAsync(int id)
    {
        var status = new StatusDto();

        var entity = await GetEntityByIdAsync(id);
        if (entity == null)
        {
            // An unknown id stops here with NotFound, and the localized message receives the id as
            // its argument.
            return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", id]);
        }

        if (!await DeleteValid(status, entity))
        {
            return status;
        }

        // DeleteValid can return true while still having marked the status as failed, so this
        // second check is needed to catch that case.
        if (!status.IsSuccess)
        {
            return status;
        }

        // Remove only marks the entity as deleted in the context; nothing reaches the database
        // until SaveChangesAsync runs.
        Delete(ref entity);
        await _context.SaveChangesAsync();

        // Runs only after the save has completed without throwing.
        SaveChangeAfter(entity);

        return status;
    }

    protected override void AddOtherProperty(YbGozDegerlendirme entity)
    {
        base.AddOtherProperty(entity);
        // Audit fields come from the current user and overwrite anything already set on the
        // entity. KayitTarihi uses local server time, which is the value GetAllByPreRegisterId
        // sorts on.
        entity.KayitYapanKullanici = _currentUserSvc.UserId;
        entity.OturumKodu = _currentUserSvc.Sid;
        entity.KayitTarihi = DateTime.Now;
    }

    protected override Task AddValidAsync(StatusDto<GozDegerlendirmeRes> status, GozDegerlendirmeReq dto)
    {
        // Adds no checks of its own before an insert.
        return Task.CompletedTask;
    }

    protected override void Delete(ref YbGozDegerlendirme entity)
    {
        Table.Remove(entity);
    }

    protected override Expression<Func<YbGozDegerlendirme, GozDegerlendirmeRes>> ToDto()
    {
        return entity => new GozDegerlendirmeRes
        {
            Id = entity.Id,
            SagPupilSkalasi = entity.SagPupilSkalasi,
            SolPupilSkalasi = entity.SolPupilSkalasi,
            SolIsikRefleksi = entity.SolIsikRefleksi,
            SagIsikRefleksi = entity.SagIsikRefleksi,
            SolIzokorik = entity.SolIzokorik,
            SagIzokorik = entity.SagIzokorik,
            SolAnizokorik = entity.SolAnizokorik,
            SagAnizokorik = entity.SagAnizokorik,
            SolMiyotik = entity.SolMiyotik,
            SagMiyotik = entity.SagMiyotik,
            SolDilate = entity.SolDilate,
            SagDilate = entity.SagDilate,
            SolFixDilate = entity.SolFixDilate,
            SagFixDilate = entity.SagFixDilate,
            SolLaterealizasyon = entity.SolLaterealizasyon,
            SagLaterealizasyon = entity.SagLaterealizasyon,
            OnkayitSirano = entity.OnkayitSirano,
            KayitTarihi = entity.KayitTarihi
        };
    }

    /// <summary>
    /// Id and the audit fields are left untouched here, so the values from AddOtherProperty or from
    /// the stored row are kept.
    /// </summary>
    protected override void ToEntity(ref YbGozDegerlendirme entity, GozDegerlendirmeReq dto)
    {
        entity.SagPupilSkalasi = dto.SagPupilSkalasi;
        entity.SolPupilSkalasi = dto.SolPupilSkalasi;
        entity.SolIsikRefleksi = dto.SolIsikRefleksi;
        entity.SagIsikRefleksi = dto.SagIsikRefleksi;
        entity.SolIzokorik = dto.SolIzokorik;
        entity.SagIzokorik = dto.SagIzokorik;
        entity.SolAnizokorik = dto.SolAnizokorik;
        entity.SagAnizokorik = dto.SagAnizokorik;
        entity.SolMiyotik = dto.SolMiyotik;
        entity.SagMiyotik = dto.SagMiyotik;
        entity.SolDilate = dto.SolDilate;
        entity.SagDilate = dto.SagDilate;
        entity.SolFixDilate = dto.SolFixDilate;
        entity.SagFixDilate = dto.SagFixDilate;
        entity.SolLaterealizasyon = dto.SolLaterealizasyon;
        entity.SagLaterealizasyon = dto.SagLaterealizasyon;
        entity.OnkayitSirano = dto.OnkayitSirano;
    }
}
