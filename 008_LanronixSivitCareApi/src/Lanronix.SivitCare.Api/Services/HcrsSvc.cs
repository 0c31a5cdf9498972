/*
 * Serves lookup lists from the reference tables in the EF Core context supplied by BaseSvc, each
 * as a StatusDto of Id/Name pairs. Search methods first pass the key to SearchKeyValid and return
 * early if it fails. Otherwise they build a query, add a name filter unless IsAllKey holds,
 * project to DTOs, and load through ToTakeListAsync. An empty list sets NoContent on the result.
 * Constant-list searches share GetSkrsConstantsAsync and its join query, and both institution
 * searches first look up the city of the current user's institution.
 */
using System.Net;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services;

public class HcrsSvc : BaseSvc, IHcrsSvc
{
    /// <summary>
    /// Holds no state of its own; the context, localizer and current-user service are handed to
    /// BaseSvc, and the methods here use its _context and _currentUserSvc.
    /// </summary>
    public HcrsSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
    {
    }

    /// <summary>
    /// Matches parentId against SbrsSistemNo and keeps only rows whose Aktif is exactly 1. There is
    /// no key check and no ordering, so rows come back in database order.
    /// </summary>
    public async Task<StatusDto<IEnumerable<SkrsDto>>> GetAllByParentIdAsync(int parentId)
    {
        var result = new StatusDto<IEnumerable<SkrsDto>>();
        result.Result = await _context.SkrsSabit
            .Where(w => w.SbrsSistemNo == parentId && w.Aktif == 1)
            .Select(s => new SkrsDto
            {
                Id = s.Kodu,
                Name = s.AlanAdi
            })
            .ToListAsync();
        // An empty list is still returned, but with NoContent set, so callers can tell "nothing
        // found" apart from a normal result.
        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }
        return result;
    }
    /// <summary>
    /// Joins each constant to its system row so callers can select by system code instead of
    /// numeric id. The query stays an IQueryable, so the filters callers add run in the database.
    /// </summary>
    IQueryable<SkrsConstantDto> GetSkrsConstantsQuery(string systemCode)
    {
        return (from sa in _context.SkrsSabit
                            join si in _context.SkrsSistem on sa.SbrsSistemNo equals si.Id
                            where si.SistemKodu == systemCode
                            select new SkrsConstantDto
                            {
                                // IsActive treats a null Aktif as 0. A null row is therefore
                                // inactive, and only Aktif == 1 counts as active.
                                Id = sa.Kodu,
                                SysytemId = sa.SbrsSistemNo,
                                Name = sa.AlanAdi,
                                IsActive = (sa.Aktif ?? 0) == 1
                            }
                           );
    }
    /// <summary>
    /// Covers top-level address rows (Seviye 1) whose Goster is null, matched by name prefix rather
    /// than substring.
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchProvinceAsync(string key)
    {
        var result = new StatusDto<IEnumerable<IdNameDto>>();
        // When SearchKeyValid rejects the key, the result is returned in whatever state that call
        // left it, and no query is sent.
        if (!SearchKeyValid(result, key, 3))
        {
            return result;
        }

        var _query = _context.SkrsAdres.Where(w => w.Seviye == 1 && w.Goster == null);
        if (!IsAllKey(key))
        {
            // ToCase yields a pair of keys; the lower one is compared against the lowered name and
            // the upper one against the uppered name.
            var (keyLow, keyUp) = key.ToCase();
            _query = _query.Where(w => w.Adi.ToLower().StartsWith(keyLow) || w.Adi.ToUpper().StartsWith(keyUp));
        }
        // IsAllKey is evaluated again here and passed to ToTakeListAsync, so the same flag that
        // skipped the name filter also steers how the list is loaded.
        result.Result = await _query.Select(s => new IdNameDto
        {
            Id = s.Id,
            Name = s.Adi
        }).ToTakeListAsync(IsAllKey(key));
        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }

        return result;
    }
    /// <summary>
    /// Same shape as the province search, but for level 2 rows whose UstId equals parentId, so it
    /// only finds entries under that one parent.
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchCountyAsync(string key, int parentId)
    {
        var result = new StatusDto<IEnumerable<IdNameDto>>();
        if (!SearchKeyValid(result, key, 3))
        {
            return result;
        }

        var _query = _context.SkrsAdres.Where(w => w.Seviye == 2 && w.Goster == null && w.UstId == parentId);
        if (!IsAllKey(key))
        {
            var (keyLow, keyUp) = key.ToCase();
            _query = _query.Where(w => w.Adi.ToLower().StartsWith(keyLow) || w.Adi.ToUpper().StartsWith(keyUp));
        }
        result.Result = await _query.Select(s => new IdNameDto
        {
            Id = s.Id,
            Name = s.Adi
        }).ToTakeListAsync(IsAllKey(key));
        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }

        return result;
    }
    /// <summary>
    /// Unlike the address searches, this matches the key anywhere in the name (Contains), keeps
    /// only Aktif == 1 clinics and sorts by name.
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchClinicAsync(string key)
    {
        var result = new StatusDto<IEnumerable<IdNameDto>>();
        if (!SearchKeyValid(result, key, 3))
        {
            return result;
        }

        var _query = _context.SkrsKlinik.Where(w => w.Aktif == 1);
        if (!IsAllKey(key))
        {
            var (keyLow, keyUp) = key.ToCase();
            _query = _query.Where(w => w.Ad != null && w.Ad.ToLower().Contains(keyLow) || w.Ad.ToUpper().Contains(keyUp));
        }

        result.Result = await _query
            .OrderBy(o => o.Ad)
            .Select(s => new IdNameDto
            {
                Id = s.Id,
                Name = s.Ad
            }).ToTakeListAsync(IsAllKey(key));
        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }

        return result;
    }
    /// <summary>
    /// Results are scoped to the city of the signed-in user's institution, then filtered to active
    /// institutions and sorted by name.
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchInstitutionsCommandCenterAsync(string key)
    {
        var result = new StatusDto<IEnumerable<IdNameDto>>();
        if (!SearchKeyValid(result, key, 3))
        {
            return result;
        }

        // If no Sabitler row matches the user's institution, FirstOrDefaultAsync yields 0. A null
        // KurumIl also becomes 0. In both cases the later filter compares IlKod to 0.
        decimal cityCode = await _context.Sabitler
            .Where(x => x.Id == _currentUserSvc.InstutionId)
            .Select(x => x.KurumIl ?? 0)
            .FirstOrDefaultAsync();

        // The key filter is applied to the bare table first, and the active and city conditions
        // are added afterwards on the same query.
        var _query = _context.SkrsKurum.AsQueryable();
        if (!IsAllKey(key))
        {
            var (keyLow, keyUp) = key.ToCase();
            _query = _query.Where(w => w.Ad != null && w.Ad.ToLower().Contains(keyLow) || w.Ad.ToUpper().Contains(keyUp));
        }

        result.Result = await _query
           .Where(x =>
                     x.Aktif == 1
                     && x.IlKod == cityCode
               ).OrderBy(o => o.Ad)
               .Select(s => new IdNameDto
               {
                   Id = s.Id,
                   Name = s.Ad
               }).ToTakeListAsync(IsAllKey(key));
        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }

        return result;
    }
    /// <summary>
    /// Works like the command-center search but also requires the institution's type code to be in
    /// a fixed list.
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchReferralInstitutionAsync(string key)
    {
        var result = new StatusDto<IEnumerable<IdNameDto>>();
        if (!SearchKeyValid(result, key, 3))
        {
            return result;
        }

        // The array is translated into an IN condition against KurumTurKod. A null type code is
        // replaced with 0, which is not in the list, so such rows drop out.
        int[] InstitutionCodes = [13, 14, 16, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 71, 80, 91, 103, 104, 117, 500, 520, 635, 640, 9101, 9120, 9150, 9400];
        decimal cityCode = await _context.Sabitler
            .Where(x => x.Id == _currentUserSvc.InstutionId)
            .Select(x => x.KurumIl ?? 0)
            .FirstOrDefaultAsync();

        var _query = _context.SkrsKurum.AsQueryable();
        if (!IsAllKey(key))
        {
            var (keyLow, keyUp) = key.ToCase();
            _query = _query.Where(w => w.Ad != null && w.Ad.ToLower().Contains(keyLow) || w.Ad.ToUpper().Contains(keyUp));
        }

        result.Result = await _query
       .Where(x =>
                 x.Aktif == 1
                 && x.IlKod == cityCode && InstitutionCodes.Contains(x.KurumTurKod ?? 0)
           ).OrderBy(o => o.Ad)
           .Select(s => new IdNameDto
           {
               Id = s.Id,
               Name = s.Ad
           }).ToTakeListAsync(IsAllKey(key));
        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }

        return result;
    }
    /// <summary>
    /// 8d1f1313-3921-4c01-8403-a2f03ab375f3
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchReasonForReferralAsync(string key)
    {
        // The public constant searches each pass one fixed system code to the shared search, which
        // supplies key checking, the active filter, name ordering and the NoContent status.
        return await GetSkrsConstantsAsync("8d1f1313-3921-4c01-8403-a2f03ab375f3", key);
    }
    /// <summary>
    /// 7cf6d58c-0d40-4a0f-a0cd-dde6622acb90
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchNoICUDescriptionAsync(string key)
    {
        return await GetSkrsConstantsAsync("7cf6d58c-0d40-4a0f-a0cd-dde6622acb90", key);
    }
    /// <summary>
    /// 63dd9340-8c17-48c4-b798-7cf27067f301
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchBranchAsync(string key)
    {
        return await GetSkrsConstantsAsync("63dd9340-8c17-48c4-b798-7cf27067f301", key);
    }
    /// <summary>
    /// 47c43bbf-c18b-4a51-bcdd-a32f72e53c42
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchItemAsync(string key)
    {
        return await GetSkrsConstantsAsync("47c43bbf-c18b-4a51-bcdd-a32f72e53c42", key);
    }
    /// <summary>
    /// Returns the active constants of system number 901 without a key and without ordering.
    /// GetMethodsOfBirthAsync does the same for system 337.
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetConsciousnessLevelAsync()
    {
        var result = new StatusDto<IEnumerable<IdNameDto>>();
        result.Result = await _context.SkrsSabit
            .Where(x => x.SbrsSistemNo == 901 && x.Aktif == 1)
            .Select(x => new IdNameDto { Id = x.Kodu, Name = x.AlanAdi })
            .ToListAsync();
        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }
        return result;
    }
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetMethodsOfBirthAsync()
    {
        var result = new StatusDto<IEnumerable<IdNameDto>>();
        result.Result = await _context.SkrsSabit
            .Where(x => x.SbrsSistemNo == 337 && x.Aktif == 1)
            .Select(x => new IdNameDto { Id = x.Kodu, Name = x.AlanAdi })
            .ToListAsync();
        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }
        return result;
    }
    /// <summary>
    /// Shared search over the constants of one system code. It keeps only active entries, filters
    /// by name substring unless IsAllKey holds, and sorts by name.
    /// </summary>
    async Task<StatusDto<IEnumerable<IdNameDto>>> GetSkrsConstantsAsync(string systemCode, string key)
    {
        var result = new StatusDto<IEnumerable<IdNameDto>>();
        if (!SearchKeyValid(result, key, 3))
        {
            return result;
        }

        // IsActive is filtered here rather than in GetSkrsConstantsQuery. That keeps the base
        // query usable for listings that need inactive entries as well.
        var _query = GetSkrsConstantsQuery(systemCode).Where(w => w.IsActive);
        if (!IsAllKey(key))
        {
            var (keyLow, keyUp) = key.ToCase();
            _query = _query.Where(w => w.Name != null && w.Name.ToLower().Contains(keyLow) || w.Name.ToUpper().Contains(keyUp));
        }

        result.Result = await _query.OrderBy(o => o.Name).Select(s => new IdNameDto
        {
            Id = s.Id,
            Name = s.Name
        }).ToTakeListAsync(IsAllKey(key));
        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }

        return result;
    }
    /// <summary>
    /// Occupation search by name prefix that returns only leaf entries, meaning rows that no other
    /// row names as its parent.
    /// </summary>
    public async Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchJobAsync(string key)
    {
        var result = new StatusDto<IEnumerable<IdNameDto>>();
        if (!SearchKeyValid(result, key, 3))
        {
            return result;
        }

        var _query = _context.SkrsMeslek.AsQueryable();
        if (!IsAllKey(key))
        {
            var (keyLow, keyUp) = key.ToCase();
            _query = _query.Where(w => w.Adi != null && w.Adi.ToLower().StartsWith(keyLow) || w.Adi.ToUpper().StartsWith(keyUp));
        }

        // The subquery drops any row referenced by another row's UstId. For example, if row 5 has
        // UstId 2, row 2 is excluded, while row 5 stays unless some row points to it.
        result.Result = await _query
            .Where(w => !_context.SkrsMeslek.Any(a => a.UstId == w.Id))
            .OrderBy(o => o.Adi)
            .Select(s => new IdNameDto
            {
                Id = s.Id,
                Name = s.Adi
            })
            .ToTakeListAsync(IsAllKey(key));

        if (!result.Result.Any())
        {
            result.Set(HttpStatusCode.NoContent);
        }

        return result;
    }
}
