/*
 * Manages a doctor's epicrisis templates stored in the EpkSablon table, on top of a generic CRUD
 * base class that calls the overrides here for mapping, stamping and deletion. Reads only return
 * rows matching the doctor code with the Goster flag set, so deleting a template just clears that
 * flag and keeps the row. GetAllFilledTemplatesAsync projects the doctor's templates to response
 * objects and then hands them to the shared template service, together with the pre-registration
 * and protocol numbers.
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
using System.Linq.Expressions;

namespace Lanronix.SivitCare.Api.Services
{
    public class EpicrisisTemplateSvc : CrudSvc<EpkSablon, EpicrisisTemplateRes, EpicrisisTemplateReq>, IEpicrisisTemplateSvc
    {
        private readonly ITemplateSharedSvc<EpicrisisTemplateRes> _templateSharedSvc;
        public EpicrisisTemplateSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, ITemplateSharedSvc<EpicrisisTemplateRes> templateSharedSvc) : base(context, localizer, currentUserSvc)
        {
            _templateSharedSvc = templateSharedSvc;
        }

        /// <summary>
        /// The base CRUD class works against this set.
        /// </summary>
        protected override DbSet<EpkSablon> Table => _context.EpkSablon;

        public async Task<StatusDto<IEnumerable<EpicrisisTemplateRes>>> GetAllAsync(int doctorId) 
        {
            var status = new StatusDto<IEnumerable<EpicrisisTemplateRes>>();
            // Sorting happens after projection on TransactionDate, so the newest templates come
            // first; an empty list still comes back as the result, only with NoContent set.
            status.Result = await GetQuery(doctorId).Select(ToDto()).OrderByDescending(x => x.TransactionDate).ToListAsync();

            if(!status.Result.Any())
            {
                status.Set(System.Net.HttpStatusCode.NoContent);
            }

            return status;
        }
        
        private IQueryable<EpkSablon> GetQuery(int doctorId)
        {
            // Requiring Goster to be true is what hides rows soft-deleted by Delete below.
            return Table.Where(w => w.DoktorKodu == doctorId && w.Goster == true);
        }

        public async Task<StatusDto<List<EpicrisisTemplateRes>>> GetAllFilledTemplatesAsync(int doctorId, int preRegisterId, int protocolNo)
        {
            var status = new StatusDto<List<EpicrisisTemplateRes>>();
            // Unlike GetAllAsync, no ordering is applied here.
            status.Result = await GetQuery(doctorId).Select(ToDto()).ToListAsync();

            if (!status.Result.Any()) 
            {
                status.Set(System.Net.HttpStatusCode.NoContent);
                // Returning early means the fill service is never called with an empty list.
                return status;
            }

            // The service gets the same list object that status.Result holds, so any changes it
            // makes to those items are what the caller receives.
            await _templateSharedSvc.FillTemplatesAsync(status.Result, doctorId, preRegisterId, protocolNo);
            return status;
        }
        protected override Task AddValidAsync(StatusDto<EpicrisisTemplateRes> status, EpicrisisTemplateReq dto)
        {
            // No extra checks are made before adding, so the add goes ahead at once.
            return Task.CompletedTask;
        }

        protected override void AddOtherProperty(EpkSablon entity)
        {
            base.AddOtherProperty(entity);
            // The base properties are set first, then the change is stamped with the server's
            // local time and the current user's ID.
            entity.IslemTarihi = DateTime.Now;
            entity.IslemYapan = _currentUserSvc.UserId;
        }

        protected override void Delete(ref EpkSablon entity)
        {
            // This is a soft delete: the row stays in the table, but GetQuery no longer returns
            // it.
            entity.Goster = false;
        }

        protected override Expression<Func<EpkSablon, EpicrisisTemplateRes>> ToDto()
        {
            // TransactionUser comes from a subquery on Kullanicilar, so it is null when no user
            // matches IslemYapan. TemplateFilledContent starts out as the clinical findings text.
            return x => new EpicrisisTemplateRes
            {
                Id = x.Id,
                TemplateName = x.SablonAdi,
                Complaints = x.Sikayeti,
                History = x.Hikayesi,
                ClinicalFindings = x.KlinikBulgular,
                Treatment = x.Tedavi,
                Recommendations = x.Oneriler,
                TreatmentSideEffects = x.TedaviYanEtkileri,
                DiseaseInformation = x.HastalikHakkindaBilgi,
                QualityOfLife = x.YasamKalitesi,
                SurgeryNote = x.AmeliyatNotu,
                MedicalHistory = x.Ozgecmis,
                FamilyHistory = x.Soygecmis,
                IntensiveCareNote = x.YogunBakim,
                DoctorId = x.DoktorKodu,
                ServiceId = x.ServisKodu,
                DisplayType = x.GosterimSekli,
                TransactionUserId = x.IslemYapan,
                TransactionDate = x.IslemTarihi,
                TransactionUser = _context.Kullanicilar.Where(w => w.Id == x.IslemYapan)
                .Select(s => s.AdSoyad).FirstOrDefault(),
                TemplateFilledContent = x.KlinikBulgular
            };
        }

        protected override void ToEntity(ref EpkSablon entity, EpicrisisTemplateReq dto)
        {
            entity.SablonAdi = dto.TemplateName;
            entity.Sikayeti = dto.Complaints;
            entity.Hikayesi = dto.History;
            entity.KlinikBulgular = dto.ClinicalFindings;
            entity.Tedavi = dto.Treatment;
            entity.Oneriler = dto.Recommendations;
            entity.TedaviYanEtkileri = dto.TreatmentSideEffects;
            entity.HastalikHakkindaBilgi = dto.DiseaseInformation;
            entity.YasamKalitesi = dto.QualityOfLife;
            entity.AmeliyatNotu = dto.SurgeryNote;
            entity.Ozgecmis = dto.MedicalHistory;
            entity.Soygecmis = dto.FamilyHistory;
            entity.YogunBakim = dto.IntensiveCareNote;
            entity.DoktorKodu = dto.DoctorId;
            entity.ServisKodu = dto.ServiceId;
            entity.GosterimSekli = dto.DisplayType;
            // Every save through this mapping marks the template visible again, including one that
            // was soft-deleted.
            entity.Goster = true;
        }
    }
}
