/*
 * Reads and writes nutrition classification records tied to a pre-registration number, building on
 * the generic CrudSvc by overriding its hooks. ToEntity copies request fields onto an entity, and
 * AddOtherProperty adds who changed it, when, and from which session. Delete removes the row, and
 * ToDto is the projection used when reading. GetAllAsync lists every record for one
 * pre-registration, newest first.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;

using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

using System.Linq.Expressions;
using System.Net;

namespace Lanronix.SivitCare.Api.Services
{
    public class NutritionGomezSvc : CrudSvc<NutrisyonelSiniflama, NutritionGomezRes, NutritionGomezReq>, INutritionGomezSvc
    {
        public NutritionGomezSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
           ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        protected override DbSet<NutrisyonelSiniflama> Table => _context.NutrisyonelSiniflama;

        public async Task<StatusDto<IEnumerable<NutritionGomezRes>>> GetAllAsync(int preRegisterId)
        {
            StatusDto<IEnumerable<NutritionGomezRes>> status = new();

            // Sorting by KayitTarihi happens before Select, so that column need not appear in the
            // response. Because ToDto is an expression, EF Core can run the projection in SQL.
            var list = await Table.Where(w => w.OnkayitNo == preRegisterId).OrderByDescending(d => d.KayitTarihi).Select(ToDto()).ToListAsync();
            status.Result = list;
            // An empty match still returns an empty list in Result, with the status changed to
            // NoContent.
            if (!list.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }
            return status;
        }

        /// <summary>
        /// Adds no checks beyond any the base class makes.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<NutritionGomezRes> status, NutritionGomezReq dto)
        {
            return Task.CompletedTask;
        }

        protected override void AddOtherProperty(NutrisyonelSiniflama entity)
        {
            base.AddOtherProperty(entity);
            // Audit fields come from the current user and the clock, never from the request;
            // ToEntity leaves them unset.
            entity.IslemYapan = _currentUserSvc.UserId;
            entity.IslemTarihi = DateTime.Now;
            entity.OturumKodu = _currentUserSvc.Sid;
        }

        protected override void Delete(ref NutrisyonelSiniflama entity)
        {
            // Removes the row outright instead of flagging it.
            Table.Remove(entity);
        }

        protected override Expression<Func<NutrisyonelSiniflama, NutritionGomezRes>> ToDto() => entity => new()
        {
            Id = entity.Id,
            OnkayitNo = entity.OnkayitNo,
            BasCevresi = entity.BasCevresi,
            BgAgirlik = entity.BgAgirlik,
            BgSaglikBoy = entity.BgSaglikBoy,
            GogusCevresi = entity.GogusCevresi,
            Malnutrisyon = entity.Malnutrisyon,
            ProtokolNo = entity.ProtokolNo,
            SinifTipi = entity.SinifTipi,
            YatPol = entity.YatPol,
            YgAgirlik = entity.YgAgirlik,
            YgBoy = entity.YgBoy,
            YgSaglikAgirlik = entity.YgSaglikAgirlik,
            YgSaglikBoy = entity.YgSaglikBoy,
            IslemTarihi = entity.IslemTarihi,

        };

        /// <summary>
        /// Id and the audit fields are not copied, so a request cannot overwrite them.
        /// </summary>
        protected override void ToEntity(ref NutrisyonelSiniflama entity, NutritionGomezReq dto)
        {
            entity.OnkayitNo = dto.OnkayitNo;
            entity.SinifTipi = dto.SinifTipi ?? default!;
            entity.YgAgirlik = dto.YgAgirlik;
            entity.YgSaglikAgirlik = dto.YgSaglikAgirlik;
            entity.YgBoy = dto.YgBoy;
            entity.YgSaglikBoy = dto.YgSaglikBoy;
            entity.BgAgirlik = dto.BgAgirlik;
            entity.BgSaglikBoy = dto.BgSaglikBoy;
            entity.Malnutrisyon = dto.Malnutrisyon;
            entity.BasCevresi = dto.BasCevresi;
            entity.GogusCevresi = dto.GogusCevresi;
            entity.YatPol = dto.YatPol;
            entity.ProtokolNo = dto.ProtokolNo;
        }
    }
}
