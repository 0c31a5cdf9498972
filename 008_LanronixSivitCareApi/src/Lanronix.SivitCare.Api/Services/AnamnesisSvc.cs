/*
 * Keeps a patient's anamnesis records, filed under a UstId parent value, on top of the generic
 * CRUD base, and deletes them softly by stamping Silen and SilmeTarihi. GetAllAsync lists only the
 * records whose SilmeTarihi is empty. AnamnesisInfoUpdate works as a toggle for one UstId and
 * patient pair. It adds a missing record, removes an active one, and brings back a deleted one.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Model.Fluent.Values;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
    public class AnamnesisSvc : CrudSvc<AnamnezBilgi, AnamnesisRes, AnamnesisReq>, IAnamnesisSvc
    {
        public AnamnesisSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        protected override DbSet<AnamnezBilgi> Table { get { return _context.AnamnezBilgi; } }

        public async Task<StatusDto<IEnumerable<AnamnesisRes>>> GetAllAsync(int patientId)
        {
            // Rows with a set SilmeTarihi count as deleted, so this filter leaves them out of the
            // list.
            return await base.GetAllAsync(w => w.KimlikNo == patientId && w.SilmeTarihi == null);
        }

        protected override Task AddValidAsync(StatusDto<AnamnesisRes> status, AnamnesisReq dto)
            => Task.CompletedTask;

        /// <summary>
        /// The base fill runs first, so the user and time stamps set here overwrite any values it
        /// gave these fields.
        /// </summary>
        protected override void AddOtherProperty(AnamnezBilgi entity)
        {
            base.AddOtherProperty(entity);
            entity.IslemYapan = _currentUserSvc.UserId;
            entity.IslemTarihi = DateTime.Now;
        }

        /// <summary>
        /// The row is not deleted. It gets the deleting user and time, and the list filter then
        /// hides it.
        /// </summary>
        protected override void Delete(ref AnamnezBilgi entity)
        {
            entity.Silen = _currentUserSvc.UserId;
            entity.SilmeTarihi = DateTime.Now;
        }

        protected override System.Linq.Expressions.Expression<Func<AnamnezBilgi, AnamnesisRes>> ToDto()
        {
            return entity => new AnamnesisRes
            {
                Id = entity.Id,
                UstId = Convert.ToInt32(entity.UstId),
                PatientId = entity.KimlikNo,
                DoctorId = entity.DoktorId,
                TransactionDate = entity.IslemTarihi,
                IsChecked = StatusCheck.Yes
            };
        }

        protected override void ToEntity(ref AnamnezBilgi entity, AnamnesisReq dto)
        {
            // UstId is stored as text, so the lookup in AnamnesisInfoUpdate matches on the same
            // ToString form, for example 12 becomes "12".
            entity.UstId = dto.UstId.ToString();
            entity.KimlikNo = dto.PatientId;
            entity.DoktorId = dto.DoctorId;

            // Clearing the delete stamps makes any record written from a request start out active.
            entity.Silen = null;
            entity.SilmeTarihi = null;
        }

        public async Task<StatusDto> AnamnesisInfoUpdate(AnamnesisReq request)
        {
            // Only the first match for the pair is used, whether or not it is deleted.
            var anamnesis = await Table.FirstOrDefaultAsync(x => x.UstId == request.UstId.ToString() && x.KimlikNo == request.PatientId);

            if (anamnesis is not null)
            {
                if (anamnesis.Silen is null)
                {
                    await base.RemoveAsync(anamnesis.Id);
                }
                else
                {
                    anamnesis.Silen = null;
                    anamnesis.SilmeTarihi = null;
                    await _context.SaveChangesAsync();
                }

            }
            else
                await base.AddAsync(request);

            // OK is returned in all three branches, whatever the base add or remove calls report.
            return new StatusDto().Set(HttpStatusCode.OK);
        }
    }
}
