/*
 * Builds department lists for the current user. GetAllAsync takes the sub-departments of the
 * user's institution, keeps only those whose ServisYetki rows name a user from
 * KullaniciUyeliklerAsync unless the user is an admin, filters them by a program constant, and
 * joins each to its parent Servis. GetSearchConsultationDepartmentsAsync filters consultation
 * departments by a name prefix. Both set NoContent on the returned StatusDto when the list is
 * empty.
 */
#region

using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Hbys.UserAuth.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Net;
#endregion

namespace Lanronix.SivitCare.Api.Services;

public class DepartmentSvc:BaseSvc,IDepartmentSvc
{
    private readonly IProgramConstantsSvc _programConstantsSvc;
    private readonly IUserAuthSvc _userAuthSvc;
    public DepartmentSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc,IProgramConstantsSvc programConstantsSvc, IUserAuthSvc authSvc) : base(context, localizer, currentUserSvc)
    {
        _programConstantsSvc = programConstantsSvc;
        _userAuthSvc = authSvc;
    }
    public async Task<StatusDto<IEnumerable<DepartmentRes>>> GetAllAsync()
    {
        var status = new StatusDto<IEnumerable<DepartmentRes>>();
        // A null SabitKurumId counts as institution 1, so such rows appear only when InstutionId
        // is 1.
        IQueryable<ServisAlt> query = _context.ServisAlt.Where(w => w.Goster == null && w.Palyatif != "T" && (w.SabitKurumId ?? 1) == _currentUserSvc.InstutionId);
        if(!_currentUserSvc.IsAdmin)
        {
            var userIdList = await _userAuthSvc.KullaniciUyeliklerAsync();
            // A null Kullanici is compared as 0.
            query = query.Join(_context.ServisYetki,
            sa => sa.Id,
            sy => sy.ServisAlt,
            (sa, sy) => new { sa, sy })
             .Where(x => userIdList.Liste.Contains(x.sy.Kullanici ?? 0))
            .Select(x => x.sa);
        }
        // When the constant is true, only rows with Servis "T" are kept; otherwise only rows with
        // YogunBakimTipi above zero.
        if (await _programConstantsSvc.GetAsBooleanAsync("YOGUN_BAKIM_TUM_SERVISLERI_KULLAN"))
        {
            query = query.Where(w => w.Servis == "T");
        }
        else
        {
            query = query.Where(w => w.YogunBakimTipi > 0);
        }
        // The inner join drops sub-departments with no matching Servis. Distinct removes the
        // duplicates the permission join produces when several ServisYetki rows match one
        // sub-department.
        status.Result = 
        await query.Join(_context.Servis,
            sa => sa.ServisSira,
            s => s.Id,
            (sa, s) => new { sa, s }).Select(x => new DepartmentRes
            {
                Name = x.sa.ServisAdi,
                Id = x.sa.Id,
                BuildingId = x.sa.BinaNo,
                HcrsClinicalCode = x.sa.SkrsKlinikKodu,
                ParentId = x.s.Id,
                ParentName = x.s.Ad
            }).Distinct().ToListAsync();
        if (!status.Result.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }
        return status;
    }

    public async Task<StatusDto<IEnumerable<DepartmentRes>>> GetSearchConsultationDepartmentsAsync(string key)
    {
        var status = new StatusDto<IEnumerable<DepartmentRes>>();
        // Returns early with the status as SearchKeyValid left it.
        if(!SearchKeyValid(status, key)) { return status; }
        var query = GetConsultationQuery();
        // An all-key skips the name filter and returns every consultation department.
        if (!IsAllKey(key))
        {
            var (keyLow, keyUp) = key.ToCase();
            // Matches the name's lower-case form against keyLow or its upper-case form against
            // keyUp.
            query = query.Where(w => w.Ad.ToLower().StartsWith(keyLow) || w.Ad.ToUpper().StartsWith(keyUp));
        }
        status.Result =
            await query
            .Select(s => new DepartmentRes
            {
                Id = s.Id,
                Name = s.Ad
            }).ToListAsync();
        if (!status.Result.Any())
        {
            status.Set(HttpStatusCode.NoContent);
        }
        return status;
    }

    private IQueryable<Servis> GetConsultationQuery()
    {
        return _context.Servis.Where(w => w.KonsulteYapilsin == "T" && w.Goster == null);
    }
}
