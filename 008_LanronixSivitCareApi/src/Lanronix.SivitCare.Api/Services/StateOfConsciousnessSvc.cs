/*
 * Reads, adds, updates and soft-deletes consciousness-state records for a protocol number by
 * overriding the hooks of the CrudSvc base. Every read keeps only rows whose Deleted value is 0 or
 * null and shapes them through ToDto. ToDto also looks up the acting user's name. Adding needs an
 * Onkayit row with YatPol "Y" for the same protocol number. New rows are stamped with YatPol "Y"
 * and the current user and session.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils.Extensions;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;

namespace Lanronix.SivitCare.Api.Services
{
    public class StateOfConsciousnessSvc : CrudSvc<IcStateOfConsciousness, StateOfConsciousnessDto, StateOfConsciousnessReq>, IStateOfConsciousnessSvc
    {
        public StateOfConsciousnessSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc) { }
        protected override DbSet<IcStateOfConsciousness> Table => _context.IcStateOfConsciousness;

        public async Task<StatusDto<IEnumerable<StateOfConsciousnessDto>>> GetAllAsync(int protocolNo)
        {
            StatusDto<IEnumerable<StateOfConsciousnessDto>> status = new();
            // An empty result is still returned as an empty list, but the status is switched to
            // NoContent.
            status.Result = await _context.IcStateOfConsciousness.Where(w => w.ProtokolNo == protocolNo && (w.Deleted ?? 0) == 0).Select(ToDto()).ToListAsync();
            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);
            return status;
        }

        public async Task<StatusDto<StateOfConsciousnessDto>> GetLatestAsync(int protocolNo)
        {
            StatusDto<StateOfConsciousnessDto> status = new();
            // The sort runs on the projected Date, which comes from IslemTarihi, so the newest
            // IslemTarihi wins; rows with equal dates have no defined order.
            status.Result = await _context.IcStateOfConsciousness.Where(w => w.ProtokolNo == protocolNo && (w.Deleted ?? 0) == 0).Select(ToDto()).OrderByDescending(o => o.Date).FirstOrDefaultAsync();
            if (status.Result == null)
                status.Set(HttpStatusCode.NoContent);
            return status;
        }

        protected override async Task AddValidAsync(StatusDto<StateOfConsciousnessDto> status, StateOfConsciousnessReq dto)
        {
            // Any Onkayit row with YatPol "Y" and a matching YprotokolNo passes; otherwise the
            // status becomes NotFound with a localized message.
            if (!await _context.Onkayit.AnyAsync(a => a.YatPol == "Y" && a.YprotokolNo == dto.ProtocolNo))
                status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "ProtocolNo"]);
        }

        protected override void AddOtherProperty(IcStateOfConsciousness entity)
        {
            // The base properties are set first, and the fields below are applied after them.
            base.AddOtherProperty(entity);
            entity.YatPol = "Y";
            entity.IslemYapan = _currentUserSvc.UserId;
            entity.OturumKodu = _currentUserSvc.Sid;
        }

        /// <summary>
        /// A row that is already soft-deleted returns null here, just as a missing id does.
        /// </summary>
        protected override async Task<IcStateOfConsciousness> GetEntityByIdAsync(int id)
           => await Table.FirstOrDefaultAsync(f => f.Id == id && (f.Deleted ?? 0) == 0);

        /// <summary>
        /// The row is flagged instead of removed, so the Deleted filters hide it from every read
        /// and lookup in this class.
        /// </summary>
        protected override void Delete(ref IcStateOfConsciousness entity)
        {
            entity.Deleted = 1;
            entity.DeleteDate = DateTime.Now;
        }

        /// <summary>
        /// Only these four fields come from the request; YatPol, user and session are set only when
        /// adding.
        /// </summary>
        protected override void ToEntity(ref IcStateOfConsciousness entity, StateOfConsciousnessReq dto)
        {
            entity.Aciklama = dto.Description;
            entity.Durumu = dto.Type;
            entity.IslemTarihi = dto.Date;
            entity.ProtokolNo = dto.ProtocolNo;
        }

        /// <summary>
        /// Kept as an expression tree so EF can translate it; User is null when no Kullanicilar row
        /// matches IslemYapan.
        /// </summary>
        protected override Expression<Func<IcStateOfConsciousness, StateOfConsciousnessDto>> ToDto() => consciousness => new StateOfConsciousnessDto
        {
            Date = consciousness.IslemTarihi,
            Description = consciousness.Aciklama,
            Id = consciousness.Id,
            Type = consciousness.Durumu,
            User = _context.Kullanicilar.Where(w => w.Id == consciousness.IslemYapan).Select(s => s.AdSoyad).FirstOrDefault(),
            ProtocolNo = consciousness.ProtokolNo
        };
    }
}
