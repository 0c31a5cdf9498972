/*
 * Looks up physician records for the current user's institution and projects them into DTOs
 * wrapped in a status object. Every query starts from GetQuery, which keeps rows with a null
 * Goster and the current institution id, sorted by Adsoyad. GetSearchQuery adds a name filter on
 * top unless IsAllKey accepts the key. Each search method first checks the key with SearchKeyValid
 * and returns early if it fails, then applies its own filters, projects and materialises with
 * ToTakeListAsync, and marks the status NoContent when nothing comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.EntityFrameworkCore;
using LanroNix.Model.Dto;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services
{
    public class PhysicianSvc : BaseSvc, IPhysicianSvc
    {
        public PhysicianSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc) : base(
            context, localizer, currentUserSvc)
        {
        }

        /// <summary>
        /// Result stays null when no visible physician in the current institution has this id; the
        /// status is not changed in that case.
        /// </summary>
        public async Task<StatusDto<PhysicianDto>> GetByIdAsync(int id)
        {
            return new()
            {
                Result = await GetQuery()
                    .Where(w => w.Id == id)
                    .Select(ToPhysicianDto())
                    .FirstOrDefaultAsync()
            };
        }


        /// <summary>
        /// The citizen id must match exactly. If several rows share it, the first one in Adsoyad
        /// order is returned.
        /// </summary>
        public async Task<StatusDto<PhysicianDto>> GetByCitizenIdAsync(string citizenId)
        {
            return new()
            {
                Result = await GetQuery()
                    .Where(w => w.Tckimlikno == citizenId)
                    .Select(ToPhysicianDto())
                    .FirstOrDefaultAsync()
            };
        }

        public async Task<StatusDto<IEnumerable<PhysicianDto>>> GetBySearchAsync(string key, int? departmentId)
        {
            StatusDto<IEnumerable<PhysicianDto>> status = new();
            // When validation fails, the status is returned as SearchKeyValid left it, with no
            // Result.
            if (!SearchKeyValid(status, key, 3))
            {
                return status;
            }

            IQueryable<DoktorBilgi> query = GetSearchQuery(key);

            // A null departmentId makes this comparison false, as does zero or a negative value,
            // so the filter is skipped. Otherwise a physician is kept only if at least one of
            // their CalistigiServis rows has GorevServisAlt equal to the id.
            if (departmentId > 0)
                query = query.Where(w => _context.CalistigiServis.Any(a =>
                    a.DoktorKodu == w.Id && a.GorevServisAlt == departmentId));


            // The same IsAllKey(key) result that decided the name filter is also passed to
            // ToTakeListAsync.
            status.Result = await query.Select(ToPhysicianDto())
                .ToTakeListAsync(IsAllKey(key));

            // An empty result still leaves Result as an empty sequence rather than null.
            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }


        public async Task<StatusDto<IEnumerable<PhysicianDto>>> GetReferringBySearchAsync(string key)
        {
            StatusDto<IEnumerable<PhysicianDto>> status = new();
            if (!SearchKeyValid(status, key, 3))
            {
                return status;
            }

            // Only physicians whose KurumDisiSevkYapabilir flag is exactly "T" are kept.
            status.Result = await GetSearchQuery(key).Where(w => w.KurumDisiSevkYapabilir == "T")
                .Select(ToPhysicianDto()).ToTakeListAsync(IsAllKey(key));

            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        public async Task<StatusDto<IEnumerable<PhysicianDto>>> GetConsultationPhysiciansBySearchAsync(string key,
            int departmentId)
        {
            StatusDto<IEnumerable<PhysicianDto>> status = new();
            if (!SearchKeyValid(status, key, 3))
            {
                return status;
            }

            // Here departmentId is compared with Bransi on the physician row, not with the
            // CalistigiServis sub-department used in GetBySearchAsync. Both flags must be "T".
            status.Result = await GetSearchQuery(key).Where(w => w.Konsulteedilebilir == "T" && w.PolGorevli == "T" && w.Bransi == departmentId)
                .Select(ToPhysicianDto()).ToTakeListAsync(IsAllKey(key));

            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }


        public async Task<StatusDto<IEnumerable<PhysicianDepartmentDto>>> GetDetailBySearchAsync(string key)
        {
            StatusDto<IEnumerable<PhysicianDepartmentDto>> status = new();
            if (!SearchKeyValid(status, key, 3))
            {
                return status;
            }

            // Produces one row per physician, with department and sub-department names looked up
            // inside the projection.
            status.Result = await GetSearchQuery(key)
                .Select(ToPhysicianDepartmentDto())
                .ToTakeListAsync(IsAllKey(key));

            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        private IQueryable<DoktorBilgi> GetSearchQuery(string key)
        {
            (string keyLow, string keyUp) = key.ToCase();

            // For an accepted all key, the institution query is returned without any name filter.
            if (IsAllKey(key))
            {
                return GetQuery();
            }

            // A physician matches if either the lowercased name contains keyLow or the uppercased
            // name contains keyUp.
            return GetQuery()
                .Where(w => w.Adsoyad.ToLower().Contains(keyLow) || w.Adsoyad.ToUpper().Contains(keyUp));
        }


        private IQueryable<DoktorBilgi> GetQuery()
        {
            // _currentUserSvc.InstutionId is read when this query is built, so every lookup in the
            // class is limited to that institution.
            return _context.DoktorBilgi
                .Where(w => w.Goster == null && w.SabitKurumId == _currentUserSvc.InstutionId)
                .OrderBy(o => o.Adsoyad);
        }

        private Expression<Func<DoktorBilgi, PhysicianDepartmentDto>> ToPhysicianDepartmentDto()
        {
            // EF translates this projection to SQL. DepartmentId falls back to 0 when Bransi is
            // null. Department and SubDepartment are null when no matching row exists, and
            // SubDepartmentId is 0 when the physician has no CalistigiServis row.
            return s => new PhysicianDepartmentDto
            {
                DoctorId = s.Id,
                Doctor = s.Adsoyad,
                Title = s.Unvan,
                CitizenId = s.Tckimlikno,
                DepartmentId = s.Bransi ?? 0,
                Department = _context.Servis.Where(w => w.Id == s.Bransi).Select(x => x.Ad).FirstOrDefault(),
                SubDepartmentId = _context.CalistigiServis.Where(w => w.DoktorKodu == s.Id)
                    .Select(x => x.GorevServisAlt ?? 0).FirstOrDefault(),
                SubDepartment = (from c in _context.CalistigiServis
                    join sa in _context.ServisAlt on c.GorevServisAlt equals sa.Id
                    where c.DoktorKodu == s.Id
                    select sa.ServisAdi).FirstOrDefault()
            };
        }

        private Expression<Func<DoktorBilgi, PhysicianDto>> ToPhysicianDto()
        {
            // UserId comes from the first Kullanicilar row with the same citizen id and a null
            // Goster. It is the type's default value when there is no such row.
            return s => new PhysicianDto
            {
                Id = s.Id,
                FullName = s.Adsoyad,
                Title = s.Unvan,
                CitizenId = s.Tckimlikno,
                UserId = _context.Kullanicilar.Where(w =>
                        w.TcKimlikNo == s.Tckimlikno && w.Goster == null)
                    .Select(s => s.Id).FirstOrDefault()
            };
        }
    }
}
