/*
 * Stores and reads edema tracking records tied to a pre-registration, mapping between the request
 * and response DTOs and the OdemTakip entity by overriding hooks of the generic CrudSvc base.
 * Reads return a pre-registration's records newest first, with the recording user's full name
 * looked up inside the same projection. On insert the entity is stamped with the current user,
 * session and the pre-registration's identity number, and once the base insert step finishes a
 * rule assignment is created for the edema-adding trigger.
 */
using System.Linq.Expressions;
using FirebaseAdmin.Messaging;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace Lanronix.SivitCare.Api.Services
{
    public class EdemaSvc : CrudSvc<OdemTakip, EdemaRes, EdemaReq>, IEdemaSvc
    {
        private readonly IJobRuleAssignSvc _jobRuleAssignSvc;

        public EdemaSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IJobRuleAssignSvc jobRuleAssignSvc) : base(context, localizer, currentUserSvc)
        {
            _jobRuleAssignSvc = jobRuleAssignSvc;
        }
        protected override DbSet<OdemTakip> Table => _context.OdemTakip;

        /// <summary>
        /// Sorting runs on the projected Date, which is the entity's TransactionDate. An empty
        /// result keeps the empty list but sets the status to NoContent.
        /// </summary>
        public async Task<StatusDto<IEnumerable<EdemaRes>>> GetAllAsync(int preRegisterId)
        {
            var status = new StatusDto<IEnumerable<EdemaRes>>
            {
                Result = await _context.OdemTakip
                    .Where(w => w.OnkayitId == preRegisterId)
                    .Select(ToDto())
                    .OrderByDescending(o => o.Date)
                    .ToListAsync()
            };

            if (!status.Result.Any())
            {
                status.Set(System.Net.HttpStatusCode.NoContent);
            }
            return status;
        }

        /// <summary>
        /// No extra checks are made, so every request passes this validation step.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<EdemaRes> status, EdemaReq dto)
        {
            return Task.CompletedTask;
        }

        protected override async Task AddOtherPropertyAsync(OdemTakip entity)
        {
            entity.TransactionByUser = _currentUserSvc.UserId;
            entity.OturumKodu = _currentUserSvc.Sid;
            // Relies on OnkayitId already being set on the entity, as ToEntity does from
            // PreRegisterId; if no matching pre-registration exists, KimlikNo gets the default
            // value.
            entity.KimlikNo = await _context.Onkayit.Where(w => w.Id == entity.OnkayitId)
                                                     .Select(s => s.KimlikNo)
                                                     .FirstOrDefaultAsync();
        }

        protected override void Delete(ref OdemTakip entity)
        {
            // The row is removed outright rather than flagged.
            Table.Remove(entity);
        }

        protected override void ToEntity(ref OdemTakip entity, EdemaReq dto)
        {
            entity.Boy = dto.Height;
            entity.Kilo = dto.Weight;
            entity.Lokalizasyon = dto.Localization;
            entity.Skor = dto.Scale;
            entity.CiltButunlugu = dto.SkinIntegrity;
            entity.CiltRengi = dto.SkinColor;
            entity.OnkayitId = dto.PreRegisterId;
            entity.TransactionDate = dto.Date;
        }

        /// <summary>
        /// Kept as an expression so Entity Framework can translate it, including the user-name
        /// subquery; a null Skor becomes Scale 0.
        /// </summary>
        protected override Expression<Func<OdemTakip, EdemaRes>> ToDto()
        {
            return t => new EdemaRes
            {
                Id = t.Id,
                Height = t.Boy,
                Localization = t.Lokalizasyon,
                Scale = t.Skor.GetValueOrDefault(),
                Weight = t.Kilo,
                SkinColor = t.CiltRengi,
                SkinIntegrity = t.CiltButunlugu,
                PreRegisterId = t.OnkayitId,
                Date = t.TransactionDate,
                User = _context.Kullanicilar.Where(w => w.Id == t.TransactionByUser)
                .Select(s => s.AdSoyad)
                .FirstOrDefault()
            };
        }
        protected override async Task InsertAfterAsync(OdemTakip entity, EdemaReq dto)
        {
            // The base insert step runs before the rule assignment, which reuses the saved
            // entity's date and pre-registration.
            await base.InsertAfterAsync(entity, dto);

            await _jobRuleAssignSvc.CreateAsync(new CreateRuleAssignDto
            {
                ProcessDate = entity.TransactionDate,
                PreRegisterId = entity.OnkayitId,
                TriggerTimeType = TriggerTimeType.EdemaAdding
            });
        }
    }
}
