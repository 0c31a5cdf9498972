/*
 * Manages patient restriction records on top of the generic CRUD base, supplying its hooks:
 * mapping a request onto the entity, stamping the user, time, protocol number and YatPol on the
 * entity, soft deletion, and a projection to the response type. Reads share one query that filters
 * by protocol number, YatPol "Y" and active status, ordered newest first by IslemTarihi. That same
 * projection also looks up the deciding doctor's name and the user's name.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;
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
    public class PatientRestrictionSvc : CrudSvc<IcPatientRestriction, PatientRestrictionRes, PatientRestrictionReq>, IPatientRestrictionSvc
    {
        public PatientRestrictionSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer,currentUserSvc)
        {
        }
        protected override DbSet<IcPatientRestriction> Table => _context.IcPatientRestriction;

        public async Task<StatusDto<IEnumerable<PatientRestrictionRes>>> GetAllAsync(int protocolNo)
        {
            var status = new StatusDto<IEnumerable<PatientRestrictionRes>>()
            {
                Result = await GetQuery(protocolNo).ToListAsync()
            };
            // An empty list is still returned as the result, but the status is switched to
            // NoContent.
            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);

            return status;
        }
        /// <summary>
        /// Takes the first row of the newest-first query, so the most recent record; with no match
        /// Result is null and, unlike GetAllAsync, the status is left unchanged.
        /// </summary>
        public async Task<StatusDto<PatientRestrictionRes>> GetLatestAsync(int protocolNo)
        {
            var status = new StatusDto<PatientRestrictionRes>()
            {
                Result = await GetQuery(protocolNo).FirstOrDefaultAsync()
            };
            return status;
        }

        protected override Task AddValidAsync(StatusDto<PatientRestrictionRes> status, PatientRestrictionReq dto)
        {
            // No request validation is applied here; the task completes at once.
            return Task.CompletedTask;
        }
        /// <summary>
        /// Relies on entity.OnkayitId, which ToEntity fills from the request's PreRegisterId.
        /// </summary>
        protected override async Task AddOtherPropertyAsync(IcPatientRestriction entity)
        {
            entity.IslemYapan = _currentUserSvc.UserId;
            entity.IslemTarihi = DateTime.Now;
            // Only YuklenenProtokol and YatPol are selected from the matching Onkayit row.
            var preRegister = await _context.Onkayit.Where(w => w.Id == entity.OnkayitId).Select(s => new { s.YuklenenProtokol, s.YatPol }).FirstOrDefaultAsync();
            // If no Onkayit row matches, both YatPol and ProtokolNo become null, so the record
            // will not match GetQuery's protocol filter.
            entity.YatPol = preRegister?.YatPol;
            entity.ProtokolNo = preRegister?.YuklenenProtokol;
        }
        protected override async Task<IcPatientRestriction> GetEntityByIdAsync(int id)
        {
            // A null Deleted value counts as active, so soft-deleted rows are not found here.
            return await Table.FirstOrDefaultAsync(f => f.Id == id && (f.Deleted ?? (int)Deleted.Active) == (int)Deleted.Active);
        }

        protected override void Delete(ref IcPatientRestriction entity)
        {
            // Soft delete: the row stays in the table, flagged and time-stamped.
            entity.Deleted = (int)Deleted.Deleted;
            entity.DeleteDate = DateTime.Now;
        }

        protected override void ToEntity(ref IcPatientRestriction entity, PatientRestrictionReq dto)
        {
            entity.OnkayitId = dto.PreRegisterId;
            entity.KisitlamaTipi = dto.RestrictionType;
            entity.KararVerenHekim = dto.DoctorWhoDecides;
            // The request values are converted to their entity enum types before storing.
            entity.AlinanOnlemler = dto.PrecautionsTaken.GetEnumValue<RestrictionPrecautionsTaken>();
            entity.KisitlamaYontemi = dto.RestrictionMethod;
            entity.BagliBolge = dto.RestrictionArea.GetEnumValue<RestrictionArea>();
            entity.KisitlamaNedeni = dto.Reason.GetEnumValue<Ef.Entities.Enums.RestrictionReason>();
            entity.KaldirmaKriteri = dto.RemovalCriteria.GetEnumValue<RestrictionRemovalCriteria>();
            entity.KaldirmaTarihi = dto.RemovalDate;
            entity.KaldirmaNotu = dto.RemovalNote;
        }

        protected override Expression<Func<IcPatientRestriction, PatientRestrictionRes>> ToDto()
        {
            // Returned as an expression so that Entity Framework can translate it, including both
            // lookups, into the SQL query.
            return rest => new PatientRestrictionRes()
            {
                Date = rest.IslemTarihi,
                Id = rest.Id,
                PreRegisterId = rest.OnkayitId ?? 0,
                ReasonValue = rest.KisitlamaNedeni,
                PrecautionsTakenValue = rest.AlinanOnlemler,
                RemovalCriteriaValue = rest.KaldirmaKriteri,
                RemovalDate = rest.KaldirmaTarihi,
                RemovalNote = rest.KaldirmaNotu,
                RestrictionMethod = rest.KisitlamaYontemi,
                RestrictionType = rest.KisitlamaTipi,
                DoctorWhoDecides = rest.KararVerenHekim,
                RestrictionAreaValue = rest.BagliBolge,
                DoctorNameWhoDecides = _context.DoktorBilgi.Where(w => w.Id == rest.KararVerenHekim).Select(s => s.Adsoyad).FirstOrDefault(),
                User = _context.Kullanicilar.Where(w => w.Id == rest.IslemYapan).Select(s => s.AdSoyad).FirstOrDefault()
            };
        }

        /// <summary>
        /// The filter is applied before the projection, so only matching rows are mapped.
        /// </summary>
        private IQueryable<PatientRestrictionRes> GetQuery(int protocolNo)
        {
            return _context.IcPatientRestriction.Where(w =>
            w.ProtokolNo == protocolNo &&
            w.YatPol == "Y" &&
            (w.Deleted ?? (int)Deleted.Active) == (int)Deleted.Active
            ).OrderByDescending(o => o.IslemTarihi).Select(ToDto());
        }
    }
}
