/*
 * Stores delivery records keyed by a pre-registration id, built on the generic CRUD base for
 * EsyaTeslim rows. Reads project rows straight into PropertyDeliveryRes through the ToDto
 * expression, which also looks up nurse names in Kullanicilar. New rows pass AddValidAsync, which
 * rejects a second record for one pre-registration, and AddOtherProperty, which stamps the
 * session. ReturnAsync changes only the return fields and then reads the row back.
 */
using System.Linq.Expressions;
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
using System.Net;

namespace Lanronix.SivitCare.Api.Services
{
    public class PropertyDeliverySvc : CrudSvc<EsyaTeslim, PropertyDeliveryRes, PropertyDeliveryReq>,
        IPropertyDeliverySvc
    {
        public PropertyDeliverySvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        protected override DbSet<EsyaTeslim> Table => _context.EsyaTeslim;

        public async Task<StatusDto<PropertyDeliveryRes>> GetAsync(int preRegisterId)
        {
            var status = new StatusDto<PropertyDeliveryRes>();

            // The projection runs in the database; if several rows shared one pre-register id, the
            // first returned would be used.
            var data = await _context.EsyaTeslim.Where(w => w.OnkayitId == preRegisterId).Select(ToDto())
                .FirstOrDefaultAsync();
            status.Result = data;
            // A missing record gives NoContent with a null Result, not an error.
            if (status.Result == null)
                status.Set(HttpStatusCode.NoContent);

            return status;
        }

        public async Task<StatusDto<PropertyDeliveryRes>> ReturnAsync(PropertyDeliveryReturnReq dto)
        {
            // The lookup is by record id, not pre-register id; an unknown id returns NotFound and
            // nothing is saved.
            var entity = await _context.EsyaTeslim.Where(w => w.Id == dto.Id).FirstOrDefaultAsync();
            if (entity == null)
                return new StatusDto<PropertyDeliveryRes>().Set(HttpStatusCode.NotFound,
                    _localizer["NotFoundDatabase", "Id"]);

            // Only the return date, returning nurse and receiving relative change; intake fields
            // written by ToEntity stay as stored.
            entity.GeriTeslimEtmeTarihi = dto.DeliveryDate;
            entity.TeslimEdenHemsire = dto.DeliveryNurse;
            entity.TeslimAlanHasta = dto.DeliveryPatientRelative;

            await _context.SaveChangesAsync();

            // The saved row is read back through GetByIdAsync rather than mapped from the tracked
            // entity.
            return await GetByIdAsync(entity.Id);
        }

        protected override void AddOtherProperty(EsyaTeslim entity)
        {
            base.AddOtherProperty(entity);
            // Added rows carry the current user's Sid in OturumKodu, on top of whatever the base
            // sets.
            entity.OturumKodu = _currentUserSvc.Sid;
        }

        protected override async Task AddValidAsync(StatusDto<PropertyDeliveryRes> status, PropertyDeliveryReq dto)
        {
            // An existing row for the same pre-register id sets Conflict with "PreRegisterId" as
            // the message.
            if (await _context.EsyaTeslim.AnyAsync(a => a.OnkayitId == dto.PreRegisterId))
                status.Set(HttpStatusCode.Conflict, "PreRegisterId");
        }

        protected override void Delete(ref EsyaTeslim entity)
        {
            // The row is removed outright, not flagged.
            Table.Remove(entity);
        }

        protected override void ToEntity(ref EsyaTeslim entity, PropertyDeliveryReq dto)
        {
            entity.Diger = dto.Other;
            entity.Takilar = dto.Jewelry;
            entity.KrediKarti = dto.CreditCard;
            entity.NakitPara = dto.CashMoney;
            entity.OnkayitId = dto.PreRegisterId;
            entity.GiyimEsyasiAdeti = dto.ClothingCount;
            entity.GiyimEsyasiCinsi = dto.Clothing;
            entity.TeslimAlanHemsire = dto.RecipientNurse;
            entity.TeslimAlmaTarihi = dto.RecipientDate;
            // Only intake fields are filled here; return fields are written solely by ReturnAsync.
            entity.TeslimEdenHasta = dto.DeliveryPatientRelative;
        }

        // @formatter:off
        protected override Expression<Func<EsyaTeslim, PropertyDeliveryRes>> ToDto()
        {
            // Kept as an expression so EF translates it to SQL: a null intake date becomes its
            // type default, a null receiving nurse becomes 0, and each nurse name is a subquery
            // that yields null when no user id matches.
            return del => new PropertyDeliveryRes
            {
                Id                           = del.Id,
                PreRegisterId                = del.OnkayitId,
                Clothing                     = del.GiyimEsyasiCinsi,
                Jewelry                      = del.Takilar,
                Other                        = del.Diger,
                CashMoney                    = del.NakitPara,
                ClothingCount                = del.GiyimEsyasiAdeti,
                CreditCard                   = del.KrediKarti,
                DeliveryNurse                = del.TeslimEdenHemsire,
                RecipientDate                = del.TeslimAlmaTarihi.GetValueOrDefault(),
                RecipientNurse               =                               del.TeslimAlanHemsire .GetValueOrDefault(0),
                DeliveryPatientRelative      = del.TeslimEdenHasta,
                RecipientPatientRelative     = del.TeslimAlanHasta,
                DeliveryNurseName       = _context.Kullanicilar.Where(w => w.Id == 
                                                                           del.TeslimEdenHemsire)          .Select(s => s.AdSoyad).FirstOrDefault(),
                RecipientNurseName      = _context.Kullanicilar.Where(w => w.Id == 
                                                                           del.TeslimAlanHemsire)          .Select(s => s.AdSoyad).FirstOrDefault()
            };
        }
        // @formatter:on
    }
}
