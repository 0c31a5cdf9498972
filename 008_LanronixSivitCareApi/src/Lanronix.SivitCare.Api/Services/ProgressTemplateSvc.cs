/*
 * Serves a doctor's progress templates through the shared CRUD base, hiding soft-deleted rows and
 * projecting each entity into a response that carries the names of the last editor and the doctor.
 * Both list methods start from the same per-doctor query and projection. Only the filled-template
 * list passes its results to the shared template service, which runs on the results after they are
 * loaded.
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
using System.Linq.Expressions;
using System.Net;

namespace Lanronix.SivitCare.Api.Services
{
    public class ProgressTemplateSvc : CrudSvc<YbProgressSablon, ProgressTemplateRes, ProgressTemplateReq>, IProgressTemplateSvc
    {
        private readonly ITemplateSharedSvc<ProgressTemplateRes> _templateSharedSvc;

        public ProgressTemplateSvc(
            SivitCareContext context,
            Microsoft.Extensions.Localization.IStringLocalizer<SivitCareRes> localizer,
            ICurrentUserSvc currentUserSvc,
            ITemplateSharedSvc<ProgressTemplateRes> templateSharedSvc) : base(context, localizer, currentUserSvc)
        {
            _templateSharedSvc = templateSharedSvc;
        }

        /// <summary>
        /// Entity set that the CRUD base reads from and writes to for this service.
        /// </summary>
        protected override DbSet<YbProgressSablon> Table => _context.YbProgressSablon;

        public async Task<StatusDto<List<ProgressTemplateRes>>> GetAllFilledTemplatesAsync(int doctorId, int preRegisterId, int protocolNo)
        {
            var status = new StatusDto<List<ProgressTemplateRes>>();
            status.Result = await GetQuery(doctorId)
                .Select(ToDto())
                .ToListAsync();

            // An empty list returns NoContent before the shared service is called, so the fill
            // step only ever sees a non-empty list.
            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
                return status;
            }

            // TemplateFilledContent starts as a copy of the raw content in the projection; this
            // call receives the loaded list together with the pre-registration and protocol
            // numbers.
            await _templateSharedSvc.FillTemplatesAsync(status.Result, doctorId, preRegisterId, protocolNo);

            return status;
        }

        public async Task<StatusDto<IEnumerable<ProgressTemplateRes>>> GetAllAsync(int doctorId)
        {
            var status = new StatusDto<IEnumerable<ProgressTemplateRes>>();
            status.Result = await GetQuery(doctorId)
                .Select(ToDto())
                .OrderByDescending(x => x.TransactionDate)
                .ToListAsync();

            if (!status.Result.Any())
                status.Set(HttpStatusCode.NoContent);

            return status;
        }

        private IQueryable<YbProgressSablon> GetQuery(int doctorId)
        {
            return Table
                .Where(w => w.DoktorId == doctorId && w.Silindi != 1);
        }

        protected override Task AddValidAsync(StatusDto<ProgressTemplateRes> status, ProgressTemplateReq dto)
        {
            // Adding a template has no extra checks beyond what the base performs.
            return Task.CompletedTask;
        }

        protected override void AddOtherProperty(YbProgressSablon entity)
        {
            base.AddOtherProperty(entity);
            // The local server time and the current user are stamped on every added entity.
            entity.IslemTarihi = DateTime.Now;
            entity.IslemYapan = _currentUserSvc.UserId;
        }

        protected override void Delete(ref YbProgressSablon entity)
        {
            // Soft delete: the row is kept with a deletion time and the flag that GetQuery filters
            // on.
            entity.SilmeTarihi = DateTime.Now;
            entity.Silindi = 1;
        }

        protected override Expression<Func<YbProgressSablon, ProgressTemplateRes>> ToDto()
        {
            return x => new ProgressTemplateRes()
            {
                Id = x.Id,
                Name = x.SablonAdi,
                Content = x.SablonIcerik,
                DoctorId = x.DoktorId,
                TransactionDate = x.IslemTarihi,
                TransactionUser = _context.Kullanicilar.Where(w => w.Id == x.IslemYapan).Select(s => s.AdSoyad).FirstOrDefault(),
                DoctorName = _context.DoktorBilgi.Where(w => w.Id == x.DoktorId).Select(s => s.Adsoyad).FirstOrDefault(),
                TemplateFilledContent = x.SablonIcerik
            };
        }

        protected override void ToEntity(ref YbProgressSablon entity, ProgressTemplateReq dto)
        {
            // A null request Id becomes 0.
            entity.Id = dto.Id ?? 0;
            entity.SablonAdi = dto.Name;
            entity.SablonIcerik = dto.Content;
            entity.DoktorId = dto.DoctorId;
        }

    }
}
