/*
 * Serves device-vital records (YbCihazIzlem rows) through the shared CRUD base. Reads build one
 * query that joins each record to its device definition and keeps only devices of the current
 * user's institution. The query then projects the rows to response DTOs through the ToDto
 * expression. The overrides supply the base with request validation, entity mapping, audit
 * stamping and deletion, all working on the injected context and the current-user service.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model;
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

namespace Lanronix.SivitCare.Api.Services
{
    public class DeviceVitalSvc : CrudSvc<YbCihazIzlem, DeviceVitalRes, DeviceVitalReq>, IDeviceVitalSvc
    {
        public DeviceVitalSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        /// <summary>
        /// Points the CRUD base at the device-vital set, which Delete below also removes from.
        /// </summary>
        protected override DbSet<YbCihazIzlem> Table => _context.YbCihazIzlem;

        public async Task<StatusDto<IEnumerable<DeviceVitalRes>>> GetAllAsync()
        {
            var status = new StatusDto<IEnumerable<DeviceVitalRes>>
            {
                Result = await GetQuery().ToListAsync()
            };

            // An empty result is still returned as an empty list, with the status changed to
            // NoContent.
            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        public async Task<StatusDto<IEnumerable<DeviceVitalRes>>> GetAllAsync(int deviceId)
        {
            var status = new StatusDto<IEnumerable<DeviceVitalRes>>
            {
                Result = await GetQuery(w => w.CihazId == deviceId).ToListAsync()
            };

            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        private IQueryable<DeviceVitalRes> GetQuery(Expression<Func<YbCihazIzlem, bool>> predicate = null)
        {
            // Inner join on CihazId, so a record whose device has no YbCihazTanim row never
            // appears. A device with no SabitKurumId counts as institution 1; for example, a null
            // value matches only users whose InstutionId is 1. Newest KayitTarihi comes first.
            var query = _context.YbCihazIzlem
                .Join(_context.YbCihazTanim,
                ci => ci.CihazId,
                ct => ct.Id,
                (ci, ct) => new
                {
                    ci,
                    ct
                })
                .OrderByDescending(h => h.ci.KayitTarihi)
                .Where(h => (h.ct.SabitKurumId ?? 1) == _currentUserSvc.InstutionId)
                .Select(h => h.ci);

            if (predicate != null)
            {
                query = query.Where(predicate);
            }

            // ToDto returns an expression, so the projection, including the vital-name lookup, is
            // composed into the query rather than applied to loaded entities.
            return query.Select(ToDto());
        }

        protected async override Task AddValidAsync(StatusDto<DeviceVitalRes> status, DeviceVitalReq dto)
        {
            // The three checks run independently and each failure calls status.Set, so one request
            // can trigger several. The existence checks here are not filtered by institution.
            if (!await _context.YbCihazTanim.AnyAsync(a => a.Id == dto.DeviceId))
            {
                status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.DeviceId]);
            }

            if (!await _context.YbIzlemTanim.AnyAsync(a => a.Id == dto.VitalId))
            {
                status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", dto.VitalId]);
            }

            // Rejects a second record for the same device and vital pair.
            if (await _context.YbCihazIzlem.AnyAsync(a => a.CihazId == dto.DeviceId && a.IzlemId == dto.VitalId))
            {
                status.Set(HttpStatusCode.Conflict, "DeviceId - VitalId");
            }
        }

        protected override void AddOtherProperty(YbCihazIzlem entity)
        {
            // The base runs first, so the assignments below win for any field both touch.
            base.AddOtherProperty(entity);

            entity.IslemTarihi = DateTime.Now;
            // KayitYapan and IslemYapan receive the same user id.
            entity.KayitYapan = entity.IslemYapan = _currentUserSvc.UserId;
            entity.OturumKodu = _currentUserSvc.Sid;
        }

        protected override void Delete(ref YbCihazIzlem entity)
        {
            // Removes the entity from the set, so saving deletes the row itself.
            Table.Remove(entity);
        }

        protected override void ToEntity(ref YbCihazIzlem entity, DeviceVitalReq dto)
        {
            // A null Active counts as active: null or true gives 1, and false gives 0.
            entity.Aktif = dto.Active != false ? 1 : 0;
            entity.CihazId = dto.DeviceId;
            entity.CihazTuru = dto.DeviceType;
            entity.KayitTarihi = dto.RecordDate;
            entity.IzlemId = dto.VitalId;
            entity.IzlemCihazKodu = dto.VitalDeviceCode;
        }

        protected override Expression<Func<YbCihazIzlem, DeviceVitalRes>> ToDto()
        {
            return vit => new DeviceVitalRes
            {
                Active = vit.Aktif == 1,
                DeviceId = vit.CihazId,
                DeviceType = vit.CihazTuru,
                Id = vit.Id,
                RecordDate = vit.KayitTarihi ?? DateTime.Now,
                VitalId = vit.IzlemId,
                VitalDeviceCode = vit.IzlemCihazKodu,
                VitalName = _context.YbIzlemTanim.Where(w => w.Id == vit.IzlemId).Select(s => s.Adi).FirstOrDefault()
            };
        }
    }
}
