/*
 * Serves epicrisis records, stored in DigerBilgiler, through the generic CRUD base class, and ties
 * every read and create to a pre-registration (Onkayit) of the current user's institution.
 * GetAllAsync joins records to Onkayit, filters them by patient, institution and an optional
 * pre-registration, and then projects them with ToDto. The overrides are hooks for the base class.
 * AddValidAsync checks the pre-registration, ToEntity copies the request fields, and
 * AddOtherProperty stamps approval, user and protocol data. Delete removes the row, and ToDto
 * builds the response, looking up the department, user and doctor names.
 */
using System.Linq.Expressions;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using System.Net;

namespace Lanronix.SivitCare.Api.Services
{
    public class EpicrisisSvc : CrudSvc<DigerBilgiler, EpicrisisRes, EpicrisisReq>, IEpicrisisSvc
    {
        public EpicrisisSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc)
            : base(context, localizer, currentUserSvc)
        {
        }
        protected override DbSet<DigerBilgiler> Table => _context.DigerBilgiler;


        public async Task<StatusDto<IEnumerable<EpicrisisRes>>> GetAllAsync(EpicrisisFilterReq filter)
        {
            List<EpicrisisRes> tempData;
            var res = new StatusDto<IEnumerable<EpicrisisRes>>();

            // o.Id is cast to int? so that it can match the nullable MuayeneId, which means
            // records with a null MuayeneId never appear. A null SabitKurumId counts as 0, so such
            // rows match only when InstutionId is 0.
            var protokolJoin = _context.DigerBilgiler
                .Join(
                    _context.Onkayit,
                    b => b.MuayeneId,
                    o => (int?)o.Id,
                    (b, o) => new { b, o }
                )
                .Where(bz =>
                   bz.b.KimlikNo == filter.PatientId
                   &&
                   (bz.o.SabitKurumId ?? 0) == _currentUserSvc.InstutionId
                )
                .Select(bz => bz.b);

            // A PreRegisterId of 0 or less applies no extra filter, which returns all of the
            // patient's records in the institution.
            if (filter.PreRegisterId > 0)
            {
                protokolJoin = protokolJoin.Where(w => w.MuayeneId == filter.PreRegisterId);
            }

            tempData = await protokolJoin.Select(ToDto()).ToListAsync();
            res.Result = tempData;

            // An empty result still returns an empty list, but with a NoContent status.
            if (!tempData.Any())
            {
                res.Set(HttpStatusCode.NoContent);
            }

            return res;
        }


        /// <summary>
        /// The base runs first, so the fixed values below take precedence over anything it sets for
        /// these fields. Each new record is approved (1), with the current user as approver and
        /// author, EpikrizTuru is 0, and the timestamp is local server time.
        /// </summary>
        protected override void AddOtherProperty(DigerBilgiler entity)
        {
            base.AddOtherProperty(entity);

            entity.Onayli = 1;
            entity.Onaylayan = _currentUserSvc.UserId;
            entity.EpikrizTuru = 0;
            entity.IslemTarihi = DateTime.Now;
            entity.TransactionByUser = _currentUserSvc.UserId;

            // İlgili OnKayıt'tan bilgiyi çek
            var onkayit = _context.Onkayit
                .Where(w => w.Id == entity.MuayeneId)
                .Select(s => new
                {
                    s.YatPol,
                    s.YuklenenProtokol,
                    s.KimlikNo, // OnKayitten
                }).FirstOrDefault();

            // When no Onkayit row matches MuayeneId, ProtokolNo, YatPol and KimlikNo are left as
            // they were. KimlikNo comes only from the pre-registration, because ToEntity never
            // sets it.
            if (onkayit != null)
            {
                entity.ProtokolNo = onkayit.YuklenenProtokol;
                entity.YatPol = onkayit.YatPol;
                entity.KimlikNo = onkayit.KimlikNo;
            }
        }


        protected override async Task AddValidAsync(StatusDto<EpicrisisRes> status, EpicrisisReq dto)
        {
            // The pre-registration must exist and belong to the current institution. A record from
            // another institution gets NotFound, the same answer as a missing one.
            var inInstitution = await _context.Onkayit
                .AnyAsync(w => w.Id == dto.PreRegisterId
                               && (w.SabitKurumId ?? 0) == _currentUserSvc.InstutionId);

            if (!inInstitution)
            {
                status.Set(HttpStatusCode.NotFound);
            }
        }



        /// <summary>
        /// This is a hard delete: the row is removed, not flagged.
        /// </summary>
        protected override void Delete(ref DigerBilgiler entity)
        {
            Table.Remove(entity);
        }



        /// <summary>
        /// Decision is stored in Tedavi. Approval, KimlikNo, ProtokolNo and YatPol are not touched
        /// here.
        /// </summary>
        protected override void ToEntity(ref DigerBilgiler entity, EpicrisisReq dto)
        {
            entity.MuayeneId = dto.PreRegisterId;
            entity.Doktor = dto.DoctorId;
            entity.Hikayesi = dto.History;
            entity.Sikayeti = dto.Complaint;
            entity.KlinikBulgular = dto.ClinicalFindings;
            entity.Tedavi = dto.Decision;

            entity.AmeliyatNotu = dto.SurgicalNote;
            entity.YogunBakimNotu = dto.IntensiveCareNote;
            entity.Oneri = dto.Suggestion;
            entity.TedaviYanEtkileri = dto.TreatmentSideEffects;
            entity.LaboratuvarNotu = dto.LabNote;
            entity.YasamKalitesi = dto.LifeQuality;
            entity.FizikiMuayene = dto.PhysicalExamination;
        }

        /// <summary>
        /// EF translates this expression into SQL, so the three lookups become subqueries that
        /// yield null when no row matches. A null IslemTarihi becomes DateTime.MinValue and a null
        /// MuayeneId becomes 0. IoProtocolNo joins the two parts with a dash; for example, YatPol
        /// "Y" and ProtokolNo "15" give "Y-15".
        /// </summary>
        protected override Expression<Func<DigerBilgiler, EpicrisisRes>> ToDto()
            => ep => new EpicrisisRes
            {
                Id = ep.Id,
                Date = ep.IslemTarihi.GetValueOrDefault(),
                Complaint = ep.Sikayeti,
                History = ep.Hikayesi,
                ClinicalFindings = ep.KlinikBulgular,
                Decision = ep.Tedavi,
                DoctorId = ep.Doktor,
                PreRegisterId = ep.MuayeneId.GetValueOrDefault(0),

                SurgicalNote = ep.AmeliyatNotu,
                IntensiveCareNote = ep.YogunBakimNotu,
                Suggestion = ep.Oneri,
                TreatmentSideEffects = ep.TedaviYanEtkileri,
                LabNote = ep.LaboratuvarNotu,
                LifeQuality = ep.YasamKalitesi,
                PhysicalExamination = ep.FizikiMuayene,

                IoProtocolNo = ep.YatPol + "-" + ep.ProtokolNo,

                Department = _context.Onkayit
                        .Join(_context.ServisAlt,
                              o => o.PolSerAlt,
                              sa => sa.Id,
                              (o, sa) => new { o, sa })
                        .Where(x => x.o.Id == ep.MuayeneId)
                        .Select(x => x.sa.ServisAdi)
                        .FirstOrDefault(),

                User = _context.Kullanicilar
                        .Where(w => w.Id == ep.TransactionByUser)
                        .Select(s => s.AdSoyad)
                        .FirstOrDefault(),

                Doctor = _context.DoktorBilgi
                        .Where(w => w.Id == ep.Doktor)
                        .Select(s => s.Adsoyad)
                        .FirstOrDefault()
            };
    }
}
