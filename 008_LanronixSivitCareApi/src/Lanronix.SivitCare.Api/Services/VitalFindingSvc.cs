/*
 * Serves a patient's vital findings as StatusDto results and records new ones. Both read methods
 * run the same patient query, listing it or taking its first row, and mark an empty outcome as 204
 * No Content rather than as an error. Adding a finding checks the request and its pre-registration
 * before saving a row stamped with the current user and session.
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
using System.Net;

namespace Lanronix.SivitCare.Api.Services;
public partial class VitalFindingSvc : BaseSvc, IVitalFindingSvc
{
    public VitalFindingSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    public async Task<StatusDto<IEnumerable<VitalFindingRes>>> GetAllAsync(int patientId)
    {
        var status = new StatusDto<IEnumerable<VitalFindingRes>>
        {
            Result = await GetVitalQuery(patientId).ToListAsync()
        };

        // An empty list is still kept as Result, so callers get an empty sequence along with the
        // 204.
        if (!status.Result.Any())
        {
            status.Set(HttpStatusCode.NoContent); // Bu bilgidir.
        }

        return status;
    }

    /// <summary>
    /// Which row counts as latest is set by the ordering of GetVitalQuery, since only its first row
    /// is taken.
    /// </summary>
    public async Task<StatusDto<VitalFindingRes>> GetLatestAsync(int patientId)
    {
        var status = new StatusDto<VitalFindingRes>
        {
            Result = await GetVitalQuery(patientId).FirstOrDefaultAsync()
        };

        if (status.Result is null)
        {
            status.Set(HttpStatusCode.NoContent); // Bu bilgidir.
        }

        return status;
    }

    public async Task<StatusDto> AddAsync(VitalFindingReq dto)
    {
        var status = new StatusDto();

        if (dto is null)
        {
            return status.Set(HttpStatusCode.BadRequest, _localizer[nameof(SivitCareRes.MustHaveAValue),
                nameof(dto)]);
        }

        // An unknown PreRegisterId returns 404 and nothing is added.
        if (!await _context.Onkayit.AnyAsync(x => x.Id == dto.PreRegisterId))
        {
            return status.Set(HttpStatusCode.NotFound, _localizer[nameof(SivitCareRes.NotFoundDatabase),
                nameof(dto.PreRegisterId)]);
        }

        // Weight is converted from kilograms to grams, so 72 becomes 72000, while height is stored
        // unchanged.
        await _context.VitalFinding.AddAsync(new VitalFinding
        {
            Agirlik = dto.Weight * 1_000, // kg -> gr,
            Boy = dto.Height,
            IslemTarihi = DateTime.Now,
            IslemYapan = _currentUserSvc.UserId,
            OnkayitId = dto.PreRegisterId,
            OturumKodu = _currentUserSvc.Sid,
        });

        await _context.SaveChangesAsync();

        // The status is returned without Set once the row is saved.
        return status;
    }
}
