/*
 * Keeps fall-incident records for a patient pre-registration by overriding hooks of a generic CRUD
 * base. ToEntity copies request fields onto the entity, AddOtherProperty fills in patient and
 * session fields from the pre-registration row along with audit stamps, and ToDto is the query
 * projection that GetAllAsync uses. Delete only clears the active flag, so reads filter on Aktif
 * == 1. After an insert or update, the transaction-info items are added or removed through a
 * separate service, keyed by the record's Id.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Linq.Expressions;

namespace Lanronix.SivitCare.Api.Services
{
    public class FallingPatientFollowSvc : CrudSvc<HastaDusen, FallingPatientFollowRes, FallingPatientFollowReq>, IFallingPatientFollowSvc
    {
        /// <summary>
        /// Used only by TransactionInfoAddOrRemoveAsync to keep the child transaction-info rows in
        /// step with a record.
        /// </summary>
        private readonly ITransactionInfoSvc _transactionInfoSvc;

        public FallingPatientFollowSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
                                          ICurrentUserSvc currentUserSvc, ITransactionInfoSvc transactionInfoSvc)
                                      : base(context, localizer, currentUserSvc)
        {
            _transactionInfoSvc = transactionInfoSvc;
        }

        protected override DbSet<HastaDusen> Table => _context.HastaDusen;

        /// <summary>
        /// Returns only the active records of one pre-registration; an empty match still returns an
        /// empty list, but the status is set to NoContent.
        /// </summary>
        public async Task<StatusDto<IEnumerable<FallingPatientFollowRes>>> GetAllAsync(int preRegisterId)
        {
            var status = new StatusDto<IEnumerable<FallingPatientFollowRes>>()
            {
                Result = await Table.Where(w => w.OnkayitId == preRegisterId && w.Aktif == 1).Select(ToDto()).ToListAsync()
            };
            if (!status.Result.Any()) status.Set(HttpStatusCode.NoContent);
            return status;
        }

        protected override void AddOtherProperty(HastaDusen entity)
        {
            base.AddOtherProperty(entity);
            // Copies the protocol, inpatient/outpatient marker and identity number from the
            // matching pre-registration; if no row has that Id, these entity fields keep their
            // current values.
            var onkayit = _context.Onkayit.Where(w => w.Id == entity.OnkayitId)
                                          .Select(s => new { s.YatPol, s.YuklenenProtokol, s.KimlikNo })
                                          .FirstOrDefault();
            if (onkayit != null)
            {
                // A null uploaded protocol becomes the default value of the ProtokolNo type, for
                // example 0 for an int.
                entity.ProtokolNo = onkayit.YuklenenProtokol ?? default;
                entity.YatPol = onkayit.YatPol;
                entity.KimlikNo = onkayit.KimlikNo;
            }
            // These session and audit stamps are set whether or not the pre-registration was
            // found.
            entity.OturumKodu = _currentUserSvc.Sid;
            entity.Aktif = 1;
            entity.TransactionDate = DateTime.Now;
            entity.TransactionByUser = _currentUserSvc.UserId;
        }

        /// <summary>
        /// Adds no extra validation, so every request reaches the insert.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<FallingPatientFollowRes> status, FallingPatientFollowReq dto)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Soft delete: the row stays in the table and is hidden from GetAllAsync by the Aktif
        /// filter.
        /// </summary>
        protected override void Delete(ref HastaDusen entity)
        {
            entity.Aktif = 0;
        }

        protected override void ToEntity(ref HastaDusen entity, FallingPatientFollowReq dto)
        {
            entity.Aciklama = dto.Description;
            entity.AlinanOnlemler = dto.PrecautionsTaken;
            entity.BildirimYapan = dto.Notifier;
            entity.DusmeTarihi = dto.Date;
            entity.DustuguYer = dto.Place;
            entity.OnkayitId = dto.PreRegisterId;
            entity.BildirimYapanMeslek = dto.NotifierJob;
            entity.DoGenelDurum = dto.GeneralStatusBeforeFalling;
            entity.DsGenelDurum = dto.GeneralStatusAfterFalling;
            entity.DusmeRiskiSkoru = dto.RiskScore;
        }

        /// <summary>
        /// Built as an expression so that EF can translate it, including both subqueries, into the
        /// SQL of the calling query. Null columns become type defaults through GetValueOrDefault,
        /// for example 0 or DateTime.MinValue. NotifierFullName is null when no user matches
        /// BildirimYapan. Every returned transaction item has Select set to true, because only
        /// stored codes are listed.
        /// </summary>
        protected override Expression<Func<HastaDusen, FallingPatientFollowRes>> ToDto()
        {
            return d => new FallingPatientFollowRes
            {
                Date = d.DusmeTarihi.GetValueOrDefault(),
                Description = d.Aciklama,
                Id = d.Id,
                Notifier = d.BildirimYapan.GetValueOrDefault(),
                Place = d.DustuguYer.GetValueOrDefault(),
                NotifierJob = d.BildirimYapanMeslek.GetValueOrDefault(),
                PrecautionsTaken = d.AlinanOnlemler,
                RiskScore = d.DusmeRiskiSkoru.GetValueOrDefault(),
                PreRegisterId = d.OnkayitId,
                GeneralStatusAfterFalling = d.DsGenelDurum,
                GeneralStatusBeforeFalling = d.DoGenelDurum,
                NotifierFullName = _context.Kullanicilar.Where(w => w.Id == d.BildirimYapan).Select(s => s.AdSoyad).FirstOrDefault(),
                TransactionInfoItems = _context.IslemBilgileri.Where(w => w.UstId == d.Id).Select(s => new
                TransactionInfoItemDto()
                {
                    Id = s.Kodu,
                    Select = true
                }).ToList()
            };
        }

        protected override async Task InsertAfterAsync(HastaDusen entity, FallingPatientFollowReq dto)
        {
            await base.InsertAfterAsync(entity, dto);
            // Uses the saved entity's Id as the parent key for the transaction-info rows.
            await TransactionInfoAddOrRemoveAsync(entity.Id, dto.TransactionInfoItems);
        }

        protected override async Task UpdateAfterAsync(HastaDusen entity, FallingPatientFollowReq dto)
        {
            await base.UpdateAfterAsync(entity, dto);
            await TransactionInfoAddOrRemoveAsync(entity.Id, dto.TransactionInfoItems);
        }

        /// <summary>
        /// A null or empty list leaves existing rows untouched. Codes that are not in the list are
        /// also left as they are. Example: with items {Id 5, Select true} and {Id 7, Select false},
        /// code 5 is added with Type 1 and code 7 is removed under the same parent.
        /// </summary>
        private async Task TransactionInfoAddOrRemoveAsync(int parentId, List<TransactionInfoItemDto> items)
        {
            if (items == null || items.Count == 0) return;
            foreach (var item in items)
            {
                if (item.Select)
                {
                    await _transactionInfoSvc.AddAsync(new TransactionInfoReq()
                    {
                        Code = item.Id,
                        Type = 1,
                        ParentId = parentId
                    });
                }
                else
                {
                    await _transactionInfoSvc.RemoveAsync(parentId, item.Id);
                }

            }

        }
    }
}
