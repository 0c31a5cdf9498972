/*
 * Serves drug allergy records from the IlacAlerji table through the generic CRUD base, and adds
 * two read-only list queries. GetAllByPreRegisterId filters by KimlikNo and sorts newest first,
 * and GetDrugs lists drug rows from Atc. The base class calls the protected overrides: ToEntity
 * copies request fields, AddOtherProperty stamps the user, session and time, and Delete removes
 * the row. ToDto is an expression tree, so EF can run it, and its drug-name lookup, inside the
 * database query.
 */
using System.Collections.Generic;
using System.Linq;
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
using Microsoft.Extensions.Localization;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System;

namespace Lanronix.SivitCare.Api.Services {
    public class DrugAllergySvc : CrudSvc<IlacAlerji, DrugAllergyRes, DrugAllergyReq>, IDrugAllergySvc {
        public DrugAllergySvc (SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base (context, localizer, currentUserSvc) {

        }
        /// <summary>
        /// This is the DbSet that the base CRUD operations and GetAllByPreRegisterId query.
        /// </summary>
        protected override DbSet<IlacAlerji> Table => _context.IlacAlerji;

        /// <summary>
        /// Hastanın alerji bilgileri listelenir..
        /// </summary>
        /// <param name="preRegisterId">Hastanın ön kayıt id</param>
        public async Task<StatusDto<IEnumerable<DrugAllergyRes>>> GetAllByPreRegisterId (int preRegisterId) {
            StatusDto<IEnumerable<DrugAllergyRes>> status = new ();
            status.Result = await Table
            .Where (x => x.KimlikNo == preRegisterId)
            .OrderByDescending(x => x.IslemTarihi)
            .Select (ToDto())
            .ToListAsync();
            // An empty match leaves Result as an empty list rather than null and sets the status
            // to NoContent.
            if (!status.Result.Any()) status.Set (HttpStatusCode.NoContent);

            return status;
        }

        /// <summary>
        /// Gösterimi kapatılmamış ilaçları ada göre sıralı listeler
        /// </summary>
        public async Task<StatusDto<IEnumerable<DrugAllergyItemDto>>> GetDrugs()
        {
            StatusDto<IEnumerable<DrugAllergyItemDto>> status = new();

            // Only Atc rows whose Goster is null are returned, sorted by AtcAdi.
            status.Result = await _context.Atc
            .Where(x => x.Goster==null)
            .OrderBy(x => x.AtcAdi)
            .Select(x =>  new DrugAllergyItemDto
                                    {
                                        Id=x.Id,
                                        Name= x.AtcAdi,
                                        Barcode=x.BarkodNo
                                    }
                            )
            .ToListAsync();
     
            if (!status.Result.Any()) status.Set(HttpStatusCode.NoContent);
            return status;
        }



        protected override void AddOtherProperty (IlacAlerji entity) {
            base.AddOtherProperty (entity);
            // These lines run after the base hook, so these audit values replace any that the base
            // set.
            entity.IslemYapan = _currentUserSvc.UserId;
            entity.OturumKodu = _currentUserSvc.Sid;
            entity.IslemTarihi = DateTime.Now;

        }

        protected override void Delete (ref IlacAlerji entity) => Table.Remove (entity);
        

        /// <summary>
        /// No extra checks are made, so every request passes this validation step.
        /// </summary>
        protected override Task AddValidAsync (StatusDto<DrugAllergyRes> status, DrugAllergyReq dto) {
           
            return Task.CompletedTask;
        }

        protected override void ToEntity (ref IlacAlerji entity, DrugAllergyReq dto) {
            // A missing Id becomes 0.
            entity.Id = dto.Id.GetValueOrDefault ();
            entity.KimlikNo = dto.KimlikNo;
            entity.Aciklama = dto.Aciklama;
            entity.BarkodNo = dto.BarkodNo;
            entity.Belirtiler = dto.Belirtiler;
            entity.Doktor = dto.Doktor;
        }

        protected override Expression<Func<IlacAlerji, DrugAllergyRes>> ToDto () => entity => new DrugAllergyRes {
            Id = entity.Id,
            KimlikNo = entity.KimlikNo,
            Aciklama = entity.Aciklama,
            BarkodNo = entity.BarkodNo,
            IlacAdi = _context.Atc.Where(x=>x.BarkodNo==(entity.BarkodNo ?? "")).Select(x=>x.AtcAdi).FirstOrDefault(),
            Belirtiler = entity.Belirtiler,
            Doktor = entity.Doktor,
            IslemYapan = entity.IslemYapan,
            IslemTarihi = entity.IslemTarihi,
            OturumKodu = entity.OturumKodu,
        };
    }
}
