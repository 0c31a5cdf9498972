/*
 * Serves consultation records: it lists, fetches, creates, updates and deletes them through the
 * CrudSvc base, whose hooks this class overrides for validation, entity mapping, audit stamping
 * and post-insert work. Reads go through GetQuery, which first narrows KonsulteBilgi rows and then
 * projects them with GetRawQuery into ConsultationRes, adding patient, doctor, department and user
 * names. IsEhuConsultable uses working hours and the approval flags on department, sub-department
 * and doctor to decide whether a visit still needs EHU approval. The members share the injected
 * context, localizer and current user, and a row whose examination time is set is refused on
 * update.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
    public class ConsultationSvc : CrudSvc<KonsulteBilgi, ConsultationRes, ConsultationReq>, IConsultationSvc
    {
        /// <summary>
        /// Used in SaveChangeValid to check the requesting pre-registration's file state.
        /// </summary>
        private readonly IFileControlOperationSvc _fcoSvc;
        /// <summary>
        /// Looks up the patient of a visit for IsEhuConsultable.
        /// </summary>
        private readonly IPatientSvc _patientSvc;
        /// <summary>
        /// Supplies the boolean program constant read outside working hours.
        /// </summary>
        private readonly IProgramConstantsSvc _programConstantsSvc;

        public ConsultationSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IFileControlOperationSvc fcoSvc, IPatientSvc patientSvc, IProgramConstantsSvc programConstantsSvc)
            : base(context, localizer, currentUserSvc)
        {
            _fcoSvc = fcoSvc;
            _patientSvc = patientSvc;
            _programConstantsSvc = programConstantsSvc;
        }

        /// <summary>
        /// Set that the base CRUD operations work on; Delete removes rows from it.
        /// </summary>
        protected override DbSet<KonsulteBilgi> Table => _context.KonsulteBilgi;

        public async Task<StatusDto<IEnumerable<ConsultationRes>>> GetAllAsync(ConsultationFilterReq req)
        {
            StatusDto<IEnumerable<ConsultationRes>> status = new();
            // The 90-day cap applies only to date-range searches. A pre-registration id or patient
            // id bypasses it, because GetQuery then ignores Start and End. Example: a 95-day span
            // with neither id gives BadRequest, while the same span with PatientId 7 runs.
            if (req.PreRegisterId <= 0 && (req.PatientId ?? 0) <= 0)
            {
                if ((req.End - req.Start).TotalDays > 90)
                    return status.Set(HttpStatusCode.BadRequest, _localizer["BetweenTwoDatesCannotBeMoreThan90Days"]);
            }
            status.Result = await GetQuery(req).ToListAsync();
            // An empty match still returns the empty list, but with NoContent.
            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);
            return status;
        }

        public async Task<StatusDto<bool>> IsEhuConsultable(int preRegisterId)
        {
            StatusDto<bool> status = new() { Result = false };
            StatusDto<PatientRes> patient = await _patientSvc.GetByVisitIdAsync(preRegisterId);
            if (!patient.IsSuccess || patient.Result == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", preRegisterId.ToString()]);
            // The sub-department comes from the patient's SubDepartmentId, and the department from
            // the sub-department's ServisSira.
            ServisAlt subDepartment = await _context.ServisAlt.Where(x => x.Id == patient.Result.SubDepartmentId).FirstOrDefaultAsync();
            if (subDepartment == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", patient.Result.SubDepartmentId.ToString()]);
            Servis department = await _context.Servis.Where(x => x.Id == subDepartment.ServisSira).FirstOrDefaultAsync();
            DoktorBilgi doctor = await _context.DoktorBilgi.Where(x => x.Id == patient.Result.DoctorId).FirstOrDefaultAsync();
            if (doctor == null)
                return status.Set(HttpStatusCode.NotFound, _localizer["RecordNotFound", patient.Result.DoctorId.ToString()]);
            Sabitler system = await _context.Sabitler.Where(x => x.SabitKurumId == _currentUserSvc.InstutionId).FirstOrDefaultAsync();
            TimeSpan currentTime = DateTime.Now.TimeOfDay;
            // MesaiBaslangic and MesaiBitis are parsed as time-of-day strings. Both comparisons
            // below are strict, so a moment exactly on the start or end matches neither branch and
            // the result stays false. Example: with hours 08:00 to 17:00, a current time of 17:00
            // gives false.
            TimeSpan? workingStart = TimeSpan.Parse(system.MesaiBaslangic), workingEnd = TimeSpan.Parse(system.MesaiBitis);
            if (currentTime > workingStart && currentTime < workingEnd)
            {
                // Within hours, approval is required only when none of department, sub-department
                // or doctor may give it. Any one flag that is set makes the result false.
                status.Result = !department.EhuOnayiVerebilir.toBoolean() && !subDepartment.EhuOnayiVerebilir.toBoolean() && !doctor.EhuOnayiVerebilir.toBoolean();
                return status;
            }
            if (currentTime < workingStart || currentTime > workingEnd)
            {
                // Outside hours only the doctor's out-of-hours flag counts, and a true program
                // constant lifts the requirement altogether.
                bool clearEhuControl = await _programConstantsSvc.GetAsBooleanAsync("MESAI_SAATLERI_DISINDA_VE_TATILLERDE_EHU_ONAY_ZORUNLULUK_KALDIR");
                status.Result = !clearEhuControl && !doctor.EhuOnayiVerebilirMesaiDisi.toBoolean();
                return status;
            }
            return status;
        }

        private IQueryable<ConsultationRes> GetQuery(ConsultationFilterReq req)
        {
            IQueryable<KonsulteBilgi> query = _context.KonsulteBilgi.AsQueryable();
            // Approved means the examination time MuaTarihSaat is filled; a null Approved skips
            // this filter.
            if (req.Approved != null)
                query = query.Where(w => (w.MuaTarihSaat != null) == req.Approved);
            // A pre-registration matches on either the requester or the requested side. Without
            // one and without a patient, the call date must fall from Start to End inclusive; with
            // only a patient, no date limit applies.
            if (req.PreRegisterId > 0)
                query = query.Where(w => w.IsteyenOnkayitId == req.PreRegisterId || w.IstenenOnkayitId == req.PreRegisterId);
            else if ((req.PatientId ?? 0) <= 0)
                query = query.Where(w => w.CagirmaTarihi >= req.Start && w.CagirmaTarihi <= req.End);
            IQueryable<ConsultationRes> queryRaw = GetRawQuery(query);
            // Patient and department filters run on the projection, so DepartmentId matches the
            // requesting department (KonsulteEdenBrans), not the consulted one.
            if (req.PatientId > 0)
                queryRaw = queryRaw.Where(w => w.PatientId == req.PatientId);
            if (req.DepartmentId > 0)
                queryRaw = queryRaw.Where(w => w.ConsultingDepartmentId == req.DepartmentId);
            if (string.IsNullOrWhiteSpace(req.SearchKey)) return queryRaw;
            (string low, string up) = req.SearchKey.ToCase();
            queryRaw = queryRaw.Where(w => w.FullName.ToLower().Contains(low) || w.FullName.ToUpper().Contains(up));
            return queryRaw;
        }

        public async Task<StatusDto<ConsultationRes>> GetLatestAsync(int preRegisterId)
        {
            StatusDto<ConsultationRes> status = new();
            // Only consultations requested by this pre-registration count. Follow-ups are skipped,
            // and the row with the newest TransactionDate wins.
            status.Result = await GetRawQuery(_context.KonsulteBilgi.Where(x => x.IsteyenOnkayitId == preRegisterId))
                .Where(x => x.ConsultationType != ConsultationType.FollowUp)
                .OrderByDescending(o => o.TransactionDate).FirstOrDefaultAsync();
            if (status.Result == null)
                status.Set(HttpStatusCode.NoContent);
            return status;
        }

        protected override async Task InsertAfterAsync(KonsulteBilgi entity, ConsultationReq dto)
        {
            // An EhuKayit row is written only when the order, order application detail and drug
            // code are all present; otherwise nothing more happens.
            if (dto.OrderId == null || dto.OrderApplicationDetailId == null || dto.DrugCode == null)
                return;
            // Links the record to the consultation through entity.Id and to the requesting
            // pre-registration; the separate SaveChangesAsync below persists it.
            await _context.EhuKayit.AddAsync(new EhuKayit
            {
                OrderUygulamaAyrintiId = dto.OrderApplicationDetailId.GetValueOrDefault(),
                IlacKodu = dto.DrugCode.GetValueOrDefault(),
                OnKayitId = entity.IsteyenOnkayitId.GetValueOrDefault(),
                IslemTarihi = DateTime.Now,
                IslemYapanId = _currentUserSvc.UserId,
                KonsulteId = entity.Id,
                ReceteId = dto.OrderId.GetValueOrDefault()
            });
            await _context.SaveChangesAsync();
        }

        protected override Task AddValidAsync(StatusDto<ConsultationRes> status, ConsultationReq dto)
        {
            // Pre-registration, call date, department and reason must all be given.
            dto.PropertyRequiredValidation(status, _localizer,
                p => new { p.PreRegisterId, p.CallDate, p.DepartmentId, p.Reason });
            // Each Expression returns true for invalid input. A PreRegisterId with no Onkayit row,
            // or a DepartmentId with no Servis row, yields RecordNotFound with that id.
            dto.PropertyValidation(status, _localizer,
                new DtoValid<ConsultationReq>
                {
                    Expression = c => !_context.Onkayit.Any(a => a.Id == c.PreRegisterId),
                    Message = "RecordNotFound",
                    MessageParam = c => c.PreRegisterId.ToString()
                },
                new DtoValid<ConsultationReq>
                {
                    Expression = c => !_context.Servis.Any(a => a.Id == c.DepartmentId),
                    Message = "RecordNotFound",
                    MessageParam = c => c.DepartmentId.ToString()
                }
            );
            // Validation is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }

        protected override void AddOtherProperty(KonsulteBilgi entity)
        {
            base.AddOtherProperty(entity);
            // Stamps audit fields from the current user and the clock on top of what the base
            // sets; YuklenenId starts at 0.
            entity.IslemTarihi = DateTime.Now;
            entity.IslemYapan = _currentUserSvc.UserId;
            entity.OturumKodu = _currentUserSvc.Sid;
            entity.YuklenenId = 0;
        }

        /// <summary>
        /// Removes the row outright.
        /// </summary>
        protected override void Delete(ref KonsulteBilgi entity)
            => Table.Remove(entity);

        protected override void ToEntity(ref KonsulteBilgi entity, ConsultationReq dto)
        {
            // Reads the identity number, doctor and service of the pre-registration in one
            // projected query; if no row is found, those fields become null.
            IQueryable<Onkayit> onPRQuery = _context.Onkayit.Where(w => w.Id == dto.PreRegisterId);
            var onPR = onPRQuery.Select(s => new { s.KimlikNo, s.Doktor, s.PolSer }).FirstOrDefault();

            entity.CagirmaTarihi = dto.CallDate;
            entity.KimlikNo = onPR?.KimlikNo;
            // Requester and requested pre-registration ids both get the same PreRegisterId.
            entity.IstenenOnkayitId = dto.PreRegisterId;
            entity.IsteyenOnkayitId = dto.PreRegisterId;
            // The type defaults to Ehu when the request gives none.
            entity.KonsulteTuru = dto.Type ?? ConsultationType.Ehu;
            entity.ServisKodu = dto.DepartmentId;
            entity.KonsulteEdilenDr = dto.DoctorId;
            entity.IstemSebebi = dto.Reason;
            entity.KonsulteEdenDoktor = onPR?.Doktor;
            // The requesting department is kept only for a positive doctor id: Doktor 12 gives
            // PolSer, while Doktor 0 or null gives null.
            entity.KonsulteEdenBrans = onPR?.Doktor is null or <= 0 ? null : onPR?.PolSer;
        }

        /// <summary>
        /// Konsültasyonları hasta, isteyen/istenen doktor ve servis adlarıyla dto'ya çevirir.
        /// </summary>
        private IQueryable<ConsultationRes> GetRawQuery(IQueryable<KonsulteBilgi> query)
            => from con in query
                join kb in _context.KimlikBilgi on con.KimlikNo equals kb.Id into patients
                from kb in patients.DefaultIfEmpty()
                select new ConsultationRes()
                {
                    // The left join keeps consultations that have no KimlikBilgi match, leaving
                    // the patient fields taken from kb empty. Each name field is a correlated
                    // lookup by id, and PreRegisterId comes from the requester side.
                    Id = con.Id,
                    PreRegisterId = con.IsteyenOnkayitId.GetValueOrDefault(),
                    PatientId = con.KimlikNo.GetValueOrDefault(),
                    CitizenId = kb.TckimlikNo,
                    FullName = kb.HastaAdi + " " + kb.Soyadi,
                    CallDate = con.CagirmaTarihi,
                    ComingDate = con.GelmeTarihi,
                    ExaminationFinding = con.KonsMuaBulgulari,
                    ExaminationSummary = con.KonsMuaOzeti,
                    ConsultationType = con.KonsulteTuru,
                    ConsultingDoctorId = con.KonsulteEdenDoktor,
                    ConsultingDoctor = _context.DoktorBilgi.Where(w => w.Id == con.KonsulteEdenDoktor).Select(s => s.Adsoyad).FirstOrDefault(),
                    ConsultingDepartmentId = con.KonsulteEdenBrans,
                    ConsultingDepartment = _context.Servis.Where(w => w.Id == con.KonsulteEdenBrans).Select(s => s.Ad).FirstOrDefault(),
                    ConsultedDepartmentId = con.ServisKodu,
                    ConsultedDepartment = _context.Servis.Where(w => w.Id == con.ServisKodu).Select(s => s.Ad).FirstOrDefault(),
                    ConsultedDoctorId = con.KonsulteEdilenDr,
                    ConsultedDoctor = _context.DoktorBilgi.Where(w => w.Id == con.KonsulteEdilenDr).Select(s => s.Adsoyad).FirstOrDefault(),
                    Reason = con.IstemSebebi,
                    TransactionUserId = con.IslemYapan,
                    TransactionUser = _context.Kullanicilar.Where(w => w.Id == con.IslemYapan).Select(s => s.AdSoyad).FirstOrDefault(),
                    TransactionDate = con.IslemTarihi
                };

        /// <summary>
        /// A narrower projection for the base CRUD results: patient, doctor and department fields
        /// stay at their defaults, and only the user name is looked up.
        /// </summary>
        protected override Expression<Func<KonsulteBilgi, ConsultationRes>> ToDto()
            => con => new ConsultationRes()
            {
                Id = con.Id,
                CallDate = con.CagirmaTarihi,
                ExaminationFinding = con.KonsMuaBulgulari,
                ExaminationSummary = con.KonsMuaOzeti,
                ComingDate = con.GelmeTarihi,
                ConsultationType = con.KonsulteTuru,
                PreRegisterId = con.IsteyenOnkayitId.GetValueOrDefault(),
                TransactionUserId = con.IslemYapan,
                TransactionUser = _context.Kullanicilar.Where(w => w.Id == con.IslemYapan).Select(s => s.AdSoyad).FirstOrDefault()
            };

        protected override void SaveChangeValid(StatusDto<ConsultationRes> status, KonsulteBilgi entity)
        {
            // After the base checks, the file-control check runs on the requesting
            // pre-registration (0 when null) against the Discharged and FileNotAccepted
            // operations. It blocks on the task because this override is synchronous.
            base.SaveChangeValid(status, entity);
            _fcoSvc.CheckAsync(entity.IsteyenOnkayitId.GetValueOrDefault(), FileControlOperation.Discharged, FileControlOperation.FileNotAccepted).GetAwaiter().GetResult(); // awaited before the update goes on
        }

        /// <summary>
        /// Once MuaTarihSaat is set the consultation is final: the update is refused with
        /// BadRequest and ConsultationNoChange, and the returned flag is that status's IsSuccess.
        /// Otherwise the base rules decide.
        /// </summary>
        protected override Task<bool> UpdateValid(StatusDto<ConsultationRes> status, KonsulteBilgi entity, ConsultationReq dto)
            => entity.MuaTarihSaat == null
            ? base.UpdateValid(status, entity, dto)
            : Task.FromResult(status.Set(HttpStatusCode.BadRequest, _localizer["ConsultationNoChange"]).IsSuccess);
    }
}
