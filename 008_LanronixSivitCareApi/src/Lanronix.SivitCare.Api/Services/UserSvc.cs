/*
 * Serves user lookups for the current user's institution, with every query filtered by
 * SabitKurumId equal to the current InstutionId. Search and single-user reads build a Kullanicilar
 * query and project it through GetUserQuery, while list reads go to either the doctor or the nurse
 * query. Each public read wraps its data in a StatusDto and switches the status to NoContent when
 * nothing is found. GetActiveUserType checks the current user against the same doctor and nurse
 * queries.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Net;

namespace Lanronix.SivitCare.Api.Services;

public partial class UserSvc : BaseSvc, IUserSvc
{
    public UserSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) :
        base(context, localizer, currentUserSvc)
    {
    }

    public async Task<StatusDto<PagedListDto<UserDto>>> GetSearchAsync(UserFilterReq filter)
    {
        StatusDto<PagedListDto<UserDto>> status = new();
        // The Deleted flag inverts the Goster test: true returns only rows where Goster is set,
        // and false returns only rows where it is null.
        var query = _context.Kullanicilar
            .Where(w => (filter.Deleted ? w.Goster != null : w.Goster == null) && w.SabitKurumId == _currentUserSvc.InstutionId
                                         && w.Turu == filter.Type);
        
        if (!string.IsNullOrWhiteSpace(filter.Key))
        {
            // ToCase yields a lower and an upper form of the key, and a row matches if either
            // folded comparison holds.
            var (keyLow, keyUp) = filter.Key.ToCase();
            query = query.Where(w =>
                w.AdSoyad.ToLower().Contains(keyLow) ||
                w.AdSoyad.ToUpper().Contains(keyUp));
        }

        // Paging runs after all filters. An empty page still leaves Result set, and only the
        // status changes to NoContent.
        status.Result = await GetUserQuery(query).ToPagedListAsync(filter);
        if (status.Result.Any() == false)
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    public async Task<StatusDto<UserDto>> GetUserByIdAsync(int id)
    {
        StatusDto<UserDto> status = new();
        var query = _context.Kullanicilar
            .Where(w => w.Id == id && 
                        w.Goster == null && 
                        w.SabitKurumId == _currentUserSvc.InstutionId);
        
        // Users whose Goster is set are never returned here. A missing or deleted id gives a null
        // Result with NoContent.
        status.Result = await GetUserQuery(query).FirstOrDefaultAsync();
        if (status.Result is null)
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    public async Task<StatusDto<IEnumerable<UserDto>>> GetAllAsync(DoctorAndNurseType type)
    {
        // Only Doctor and Nurse are handled, and any other enum value throws
        // ArgumentOutOfRangeException.
        return type switch
        {
            DoctorAndNurseType.Doctor => await GetDoctorUsersAsync(),
            DoctorAndNurseType.Nurse => await GetNurseUsersAsync(),
            _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
        };
    }

    public async Task<DoctorAndNurseType?> GetActiveUserType()
    {
        // The doctor check runs first, so a user matched by both queries reports Doctor. A user
        // matched by neither yields null.
        if (await DoctorQuery().Where(w => w.Id == _currentUserSvc.UserId).AnyAsync())
        {
            return DoctorAndNurseType.Doctor;
        }

        if (await NurseQuery().Where(w => w.Id == _currentUserSvc.UserId).AnyAsync())
        {
            return DoctorAndNurseType.Nurse;
        }

        return null;
    }

    private async Task<StatusDto<IEnumerable<UserDto>>> GetNurseUsersAsync()
    {
        StatusDto<IEnumerable<UserDto>> status = new()
        {
            Result = await NurseQuery().ToListAsync()
        };
        if (status.Result.Any() == false)
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    private async Task<StatusDto<IEnumerable<UserDto>>> GetDoctorUsersAsync()
    {
        StatusDto<IEnumerable<UserDto>> status = new()
        {
            Result = await DoctorQuery().ToListAsync()
        };
        if (status.Result.Any() == false)
        {
            status.Set(HttpStatusCode.NoContent);
        }

        return status;
    }

    private IQueryable<UserDto> NurseQuery()
    {
        // A null Unvan is compared as 0, which is not in this list, so such personnel are
        // excluded.
        var nurseType = new[] { 8350, 8400, 8401, 8450 };
        // Users are linked to Personel by TcKimlikNo, and a user with several matching Personel
        // rows appears once per row. Only users whose YogunBakimTakip equals "T" are included.
        return from k in _context.Kullanicilar
            join p in _context.Personel on k.TcKimlikNo equals p.TcKimlikNo
            where k.Goster == null && k.SabitKurumId == _currentUserSvc.InstutionId &&
                  nurseType.Contains(p.Unvan ?? 0) && k.YogunBakimTakip == "T"
            select new UserDto
            {
                Id = k.Id,
                CitizenId = k.TcKimlikNo,
                FullName = k.AdSoyad,
                PersonnelId = p.Id,
                UserName = k.GirisAd,
            };
    }
}
