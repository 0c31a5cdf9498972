/*
 * Provides add, read and delete operations for IslemBilgileri rows, grouped by parent id and type,
 * on top of the generic CrudSvc base. Requests are copied into entities by ToEntity. Rows are
 * turned into TransactionInfoRes by the ToDto expression, which the query here also reuses.
 * Lookups by parent id plus type or code narrow the table before any projection or removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;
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

namespace Lanronix.SivitCare.Api.Services
{
    public class TransactionInfoSvc : CrudSvc<IslemBilgileri, TransactionInfoRes, TransactionInfoReq>, ITransactionInfoSvc
    {
        public TransactionInfoSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc) { }
        #region Overrides of CrudSvc<IslemBilgileri,TransactionInfoRes,TransactionInfoReq>

        protected override DbSet<IslemBilgileri> Table => _context.IslemBilgileri;

        #endregion

        #region Implementation of ITransactionInfoSvc

        /// <summary>
        /// Filters on both parent id and type, then projects inside the query through ToDto, so
        /// only the mapped columns are read.
        /// </summary>
        public async Task<StatusDto<IEnumerable<TransactionInfoRes>>> GetAllAsync(int parentId, int type)
        {
            var status = new StatusDto<IEnumerable<TransactionInfoRes>>
            {
                Result = await Table
                    .Where(w => w.UstId == parentId && w.Turu == type).Select(ToDto())
                    .ToListAsync()
            };

            // An empty match still returns an empty list, not null; only the status code changes
            // to NoContent.
            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        public async Task<StatusDto> RemoveAsync(int parentId, int code)
        {
            // Takes the first row matching parent and code; if none matches, id is the default 0
            // and is still handed to the base RemoveAsync.
            var id = await Table.Where(w => w.UstId == parentId && w.Kodu == code).Select(s => s.Id).FirstOrDefaultAsync();
            return await RemoveAsync(id);
        }


        #endregion


        #region Overrides of CrudSvc<IslemBilgileri,TransactionInfoRes,TransactionInfoReq>

        /// <summary>
        /// Finishes without touching status, so no extra check runs before an add.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<TransactionInfoRes> status, TransactionInfoReq dto)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only marks the entity as deleted in the context; nothing here saves.
        /// </summary>
        protected override void Delete(ref IslemBilgileri entity)
        {
            Table.Remove(entity);
        }

        /// <summary>
        /// Overwrites every mapped column from the request, including parent id and type; Id is
        /// left as it was.
        /// </summary>
        protected override void ToEntity(ref IslemBilgileri entity, TransactionInfoReq dto)
        {
            entity.Aciklama = dto.Description;
            entity.Aciklama1 = dto.Description1;
            entity.Aciklama2 = dto.Description2;
            entity.Aciklama3 = dto.Description3;
            entity.Aciklama4 = dto.Description4;
            entity.Kodu = dto.Code;
            entity.UstId = dto.ParentId;
            entity.Turu = dto.Type;
        }

        protected override Expression<Func<IslemBilgileri, TransactionInfoRes>> ToDto() => i => new TransactionInfoRes
        {
            Code = i.Kodu,
            Description = i.Aciklama,
            Description1 = i.Aciklama1,
            Description2 = i.Aciklama2,
            Description3 = i.Aciklama3,
            Description4 = i.Aciklama4,
            Id = i.Id,
            Type = i.Turu,
            ParentId = i.UstId
        };

        #endregion
    }
}
