/*
 * Stores and lists relative-notification records for a pre-registration by overriding the hooks of
 * the generic CrudSvc base. Requests map onto the entity in ToEntity. AddOtherPropertyAsync stamps
 * the current user, time and session, and copies KimlikNo from the matching Onkayit row. Reads use
 * the ToDto projection, which GetAllAsync filters by pre-registration and sorts newest first.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
[DependecyInjection(typeof(IPatientRelativeSvc))]
    public class PatientRelativeSvc : CrudSvc<HastaYakiniBilgilendirme, PatientRelativeRes, PatientRelativeReq>, IPatientRelativeSvc
    {
        public PatientRelativeSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }
        protected override DbSet<HastaYakiniBilgilendirme> Table => _context.HastaYakiniBilgilendirme;

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IPatientRelativeSvc.
        /// An empty match is not an error: Result holds the empty list and the status becomes
        /// NoContent.
        /// </summary>
        async Task<StatusDto<System.Collections.Generic.IEnumerable<PatientRelativeRes>>> IPatientRelativeSvc.GetAllAsync(int preRegisterId)
        {
            var status = new StatusDto<System.Collections.Generic.IEnumerable<PatientRelativeRes>>();
            // Sorting comes after the projection, so it orders by the DTO's Date, which ToDto
            // takes from TransactionDate.
            status.Result = await Table.Where(w => w.OnkayitId == preRegisterId).Select(ToDto()).OrderByDescending(o => o.Date).ToListAsync();
            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }
            return status;
        }

        protected override async Task AddOtherPropertyAsync(HastaYakiniBilgilendirme entity)
        {
            entity.TransactionByUser = _currentUserSvc.UserId;
            entity.TransactionDate = DateTime.Now;
            entity.OturumKodu = _currentUserSvc.Sid;
            // If no Onkayit row has this OnkayitId, KimlikNo gets the default value from
            // FirstOrDefaultAsync.
            entity.KimlikNo = await _context.Onkayit.Where(w => w.Id == entity.OnkayitId).Select(s => s.KimlikNo).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Adds no checks, so every request passes this step.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<PatientRelativeRes> status, PatientRelativeReq dto)
        {
            return Task.CompletedTask;
        }

        protected override void Delete(ref HastaYakiniBilgilendirme entity)
        {
            Table.Remove(entity);
        }

        protected override void ToEntity(ref HastaYakiniBilgilendirme entity, PatientRelativeReq dto)
        {
            entity.OnkayitId = dto.PreRegisterId;
            entity.GenelDurumu = dto.GeneralStatus;
            entity.MesajBilgisi = dto.Message;
            // true is stored as 1 and false as 2. ToDto treats only 1 as true, so any other stored
            // value reads back as false.
            entity.OnamDurumu = dto.IsConsent ? 1 : 2;
            entity.YakiniGsm = dto.Gsm;
            entity.YakiniTc = dto.CitizenId;
            entity.DiyalizeBaglanmaDurumu = dto.IsDialysis ? 1 : 2;
            entity.YakinPasaportNo = dto.PassportNo;
        }

        /// <summary>
        /// Returned as an expression so EF can translate it to SQL, with the user-name lookup as a
        /// subquery. Null GenelDurumu and OnkayitId both become 0.
        /// </summary>
        protected override Expression<Func<HastaYakiniBilgilendirme, PatientRelativeRes>> ToDto()
        {
            return i => new PatientRelativeRes
            {
                PassportNo = i.YakinPasaportNo,
                Date = i.TransactionDate,
                Gsm = i.YakiniGsm,
                Message = i.MesajBilgisi,
                CitizenId = i.YakiniTc,
                GeneralStatus = i.GenelDurumu ?? 0,
                IsConsent = i.OnamDurumu == 1,
                IsDialysis = i.DiyalizeBaglanmaDurumu == 1,
                PreRegisterId = i.OnkayitId ?? 0,
                Id = i.Id,
                User = _context.Kullanicilar.Where(w => w.Id == i.TransactionByUser).Select(s => s.AdSoyad).FirstOrDefault()
            };
        }
    }
}
