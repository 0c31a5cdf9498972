/*
 * Stores and reads care-level records for a pre-registration by overriding the hooks of a generic
 * CRUD base service. The read paths list a pre-registration's levels newest first, report whether
 * a sub-department requires a level choice, and check whether a level was already recorded today.
 * On insert, the entity is stamped with the current time and user, and the request's level and
 * pre-registration are copied onto it. After the base insert step, the level is copied onto the
 * pre-registration's follow-up record, and then a bed service can be booked whose code comes from
 * a program constant keyed by the level.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;

namespace Lanronix.SivitCare.Api.Services
{
    public class CareLevelSvc : CrudSvc<IcLevel, CareLevelRes, CareLevelReq>, ICareLevelSvc
    {
        private readonly IProgramConstantsSvc _pSvc;
        private readonly IServiceSharedSvc _serviceSharedSvc;

        public CareLevelSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
           ICurrentUserSvc currentUserSvc, IServiceSharedSvc serviceSharedSvc, IProgramConstantsSvc pSvc) : base(context, localizer, currentUserSvc)
        {
            _serviceSharedSvc = serviceSharedSvc;
            _pSvc = pSvc;
        }

        protected override DbSet<IcLevel> Table => _context.IcLevel;

        public async Task<StatusDto<IEnumerable<CareLevelRes>>> GetAllAsync(int preRegisterId)
        {
            StatusDto<IEnumerable<CareLevelRes>> status = new();
            // The sort runs on the projected Date, which is TransactionDate, so the newest entries
            // come first. An empty list is still returned as Result, and the status is set to
            // NoContent.
            var rec = status.Result = await _context.IcLevel
                .Where(w => w.PreRegisterId == preRegisterId)
                .Select(ToDto())
                .OrderByDescending(o => o.Date)
                .ToListAsync();

            if (!rec.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        public async Task<StatusDto<bool>> IsCareLevelRequired(int subDepartmentId)
        {
            StatusDto<bool> status = new();
            // The column value, or its default when no sub-department has this id, is turned into
            // a bool by TypeConverter.
            var item = await _context.ServisAlt
                .Where(w => w.Id == subDepartmentId)
                .Select(s => s.YbBasamakSecimiZorunlu)
                .FirstOrDefaultAsync();

            status.Result = TypeConverter.toBoolean(item);
            return status;
        }

        public async Task<bool> CheckLevelSelectedAsync(int preRegisterId)
        {
            // Only the calendar date of local time is compared, so a level recorded yesterday at
            // 23:59 does not count today.
            return await _context.IcLevel.AnyAsync(a => a.PreRegisterId == preRegisterId && a.TransactionDate.Date == DateTime.Now.Date);
        }

        protected override Task AddValidAsync(StatusDto<CareLevelRes> status, CareLevelReq dto)
        {
            // No checks are made here, so every add request passes validation.
            return Task.CompletedTask;
        }

        protected override void AddOtherProperty(IcLevel entity)
        {
            base.AddOtherProperty(entity);
            // This timestamp is what ToDto exposes as Date and what CheckLevelSelectedAsync
            // compares against.
            entity.TransactionDate = DateTime.Now;
            entity.TransactionByUser = _currentUserSvc.UserId;
        }

        protected override async Task InsertAfterAsync(IcLevel entity, CareLevelReq dto)
        {
            await base.InsertAfterAsync(entity, dto);
            // The follow-up update runs before the bed service. UpdateLevelAsync saves its own
            // changes separately.
            await UpdateLevelAsync(dto);
            await AddBedServiceAsync(dto);
        }

        private async Task AddBedServiceAsync(CareLevelReq dto)
        {
            if (!dto.AddBedService)
            {
                return;
            }

            // For example, Level 3 gives the key YOGUNBAKIM_BASAMAK_3_YATAK_HIZMET_KODU. A blank
            // or missing constant means no service is added.
            var key = $"YOGUNBAKIM_BASAMAK_{dto.Level}_YATAK_HIZMET_KODU";
            var code = await _pSvc.GetAsStringAsync(key);

            if (!string.IsNullOrWhiteSpace(code))
            {
                var serviceId = await _context.HizmetKalemi.Where(w => w.HizmetKodu == code)
                   .Select(s => s.Id).FirstOrDefaultAsync();

                // This keeps the same service from being booked twice for the pre-registration on
                // one calendar day.
                var exits = await _context.YuklenenHizmet.AnyAsync(a => a.OnkayitId == dto.PreRegisterId && a.TetkikKodu == serviceId
                    && a.IslemTarihi.Date == DateTime.Now.Date);

                if (exits)
                {
                    return;
                }

                await _serviceSharedSvc.AddAsync(new PatientServiceAddingReq
                {
                    PreRegisterId = dto.PreRegisterId,
                    Services = new List<PatientServiceAddingDto>
                    {
                        new()
                        {
                            Date=DateTime.Now, ServiceId=serviceId, ServiceType=ServiceType.Investigations,DoctorId=0
                        }
                    }
                });
            }

        }

        private async Task UpdateLevelAsync(CareLevelReq dto)
        {
            // Only the first matching follow-up is updated. If there is none, the level change is
            // skipped without error.
            var followUp = await _context.IcFollowUp.FirstOrDefaultAsync(f => f.OnkayitId == dto.PreRegisterId);

            if (followUp is null)
            {
                return;
            }

            followUp.Derece = dto.Level;

            await _context.SaveChangesAsync();
        }

        protected override void Delete(ref IcLevel entity)
        {
            // Removes the row from the table outright.
            Table.Remove(entity);
        }

        protected override void ToEntity(ref IcLevel entity, CareLevelReq dto)
        {
            entity.StepLevel = dto.Level;
            entity.PreRegisterId = dto.PreRegisterId;
        }

        protected override Expression<Func<IcLevel, CareLevelRes>> ToDto()
        {
            return level => new CareLevelRes
            {
                Date = level.TransactionDate,
                Id = level.Id,
                Level = level.StepLevel,
                PreRegisterId = level.PreRegisterId,
                User = _context.Kullanicilar.Where(w => w.Id == level.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault()!
            };
        }
    }
}
