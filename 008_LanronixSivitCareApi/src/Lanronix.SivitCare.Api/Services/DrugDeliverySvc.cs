/*
 * Stores and lists drug-delivery records (IlacTeslim) tied to a pre-registration, filling in the
 * entity-specific pieces the CrudSvc base class relies on: the table, request-to-entity mapping,
 * entity-to-response projection, deletion and validation. GetAllAsync uses the same ToDto
 * projection, so listed items and base-class results have the same shape.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
    public class DrugDeliverySvc : CrudSvc<IlacTeslim, DrugDeliveryRes, DrugDeliveryReq>, IDrugDeliverySvc
    {
        public DrugDeliverySvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        /// <summary>
        /// The DbSet that the base class's shared CRUD logic runs against.
        /// </summary>
        protected override DbSet<IlacTeslim> Table => _context.IlacTeslim;

        public async Task<StatusDto<IEnumerable<DrugDeliveryRes>>> GetAllAsync(int preRegisterId)
        {
            StatusDto<IEnumerable<DrugDeliveryRes>> status = new StatusDto<IEnumerable<DrugDeliveryRes>>();

            // The ToDto expression runs as part of the query, and AsNoTracking keeps the read-only
            // results out of the change tracker; the newest delivery date comes first.
            status.Result = await _context.IlacTeslim.Where(w => w.OnkayitId == preRegisterId).OrderByDescending(d => d.TeslimTarihi).Select(ToDto()).AsNoTracking().ToListAsync();
            // With no matches, Result stays an empty list rather than null, and only the status
            // code changes to NoContent.
            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);

            return status;
        }

        /// <summary>
        /// Performs no checks and returns an already completed task.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<DrugDeliveryRes> status, DrugDeliveryReq dto)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only marks the row for removal; nothing is written until the context saves.
        /// </summary>
        protected override void Delete(ref IlacTeslim entity)
        {
            Table.Remove(entity);
        }

        /// <summary>
        /// Copies three fields and leaves Id alone, so an update keeps the entity's key.
        /// </summary>
        protected override void ToEntity(ref IlacTeslim entity, DrugDeliveryReq dto)
        {
            entity.OnkayitId = dto.PreRegisterId;
            entity.TeslimEden = dto.DeliveryBy;
            entity.TeslimTarihi = dto.Date;
        }

        /// <summary>
        /// An expression rather than a delegate, so EF can turn it into SQL; a null date becomes
        /// default(DateTime) and a null pre-registration id becomes 0.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<IlacTeslim, DrugDeliveryRes>> ToDto()
        {
            return t => new DrugDeliveryRes
            {
                Date = t.TeslimTarihi.GetValueOrDefault(),
                Id = t.Id,
                DeliveryBy = t.TeslimEden,
                PreRegisterId = t.OnkayitId.GetValueOrDefault(),
            };
        }
    }
}
