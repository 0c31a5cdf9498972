/*
 * Records which fall-risk precautions were taken for an assessment, one row per assessment and
 * precaution pair, by overriding hooks of a generic CRUD base. GetPrecautionType picks a
 * precaution category from a score and a pre-registration. GetAllAsync turns that category into a
 * constant type, loads the matching precaution list from the constants service and tags each entry
 * with the id of its stored row. Adding a pair that already exists sets Conflict, and new rows are
 * stamped with the current time and the session id.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Net;
using IConstantsSvc = Lanronix.SivitCare.Api.Services.Contracts.IConstantsSvc;

namespace Lanronix.SivitCare.Api.Services
{
    public class FallRiskPrecautionsSvc : CrudSvc<DusmeRiskiAlinanOnlem, FallRiskPrecautionsRes, FallRiskPrecautionsReq>, IFallRiskPrecautionsSvc
    {
        private readonly IConstantsSvc _constantsSvc;

        public FallRiskPrecautionsSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IConstantsSvc constantsSvc) : base(context, localizer, currentUserSvc)
        {
            _constantsSvc = constantsSvc;
        }

        protected override DbSet<DusmeRiskiAlinanOnlem> Table => _context.DusmeRiskiAlinanOnlem;

        public async Task<StatusDto<IEnumerable<FallRiskPrecautionDto>>> GetAllAsync(FallRiskPrecautionsFilterReq req)
        {
            // Categories 0, 1 and 2 map to constant types 194, 195 and 196, and any other value
            // falls back to 0.
            int constantType = req.PrecautionType switch
            {
                0 => 194,
                1 => 195,
                2 => 196,
                _ => 0,
            };

            var precautions = await _constantsSvc.GetInvoiceDescriptionAsync(constantType);

            // Loads every row for the assessment once, without tracking, so the per-precaution
            // lookup below runs in memory.
            List<DusmeRiskiAlinanOnlem> fallRiskPrecautions = await Table.AsNoTracking().Where(w => w.OlcekId == req.FallRiskId).ToListAsync();

            var result = new StatusDto<IEnumerable<FallRiskPrecautionDto>>
            {
                Result = precautions.Result.Select(s => new FallRiskPrecautionDto
                {
                    Code = s.Code,
                    Description = s.Description,
                    Id = fallRiskPrecautions.Where(w => w.OnlemId == Convert.ToInt32(s.Code)).Select(c => c.Id).FirstOrDefault()
                })
            };

            // Any enumerates the lazy Select, so an empty precaution list is reported as NoContent
            // rather than as an error.
            if (!result.Result.Any())
                result.Set(HttpStatusCode.NoContent);

            return result;
        }

        public int GetPrecautionType(int score, int preRegister)
        {
            // Scores below 10 return category 1 with no query; for example, score 9 gives 1 and
            // score 10 goes on to the join.
            if (score < 10)
                return 1;

            // Gives 0 when the pre-registration's sub-service has YogunBakimTipi 9, and otherwise
            // 2, including when no pre-registration with that id exists.
            return _context.Onkayit
                .Join(_context.ServisAlt,
                o => o.PolSerAlt,
                sa => sa.Id,
                (o, sa) => new { o, sa })
                .Where(w => w.o.Id == preRegister && w.sa.YogunBakimTipi == 9)
                .Select(x => x.o.Id)
                .Any() ? 0 : 2;
        }

        protected override void AddOtherProperty(DusmeRiskiAlinanOnlem entity)
        {
            base.AddOtherProperty(entity);
            entity.IslemTarihi = DateTime.Now;
            entity.OturumKodu = _currentUserSvc.Sid;
        }

        protected override async Task AddValidAsync(StatusDto<FallRiskPrecautionsRes> status, FallRiskPrecautionsReq dto)
        {
            // The conflict message carries the duplicate pair, so a second add of precaution 5 to
            // assessment 3 reports "3 - 5".
            if (await Table.AnyAsync(a => a.OlcekId == dto.FallRiskId && a.OnlemId == dto.PrecautionId))
            {
                status.Set(HttpStatusCode.Conflict, $"{dto.FallRiskId} - {dto.PrecautionId}");
            }
        }

        protected override void Delete(ref DusmeRiskiAlinanOnlem entity)
        {
            Table.Remove(entity);
        }

        protected override void ToEntity(ref DusmeRiskiAlinanOnlem entity, FallRiskPrecautionsReq dto)
        {
            entity.OlcekId = dto.FallRiskId;
            entity.OnlemId = dto.PrecautionId;
        }

        protected override Expression<Func<DusmeRiskiAlinanOnlem, FallRiskPrecautionsRes>> ToDto()
        {
            return o => new FallRiskPrecautionsRes
            {
                Id = o.Id,
                Date = o.IslemTarihi.GetValueOrDefault(),
                PrecautionId = o.OnlemId ?? 0,
                FallRiskId = o.OlcekId ?? 0
            };
        }
    }
}
