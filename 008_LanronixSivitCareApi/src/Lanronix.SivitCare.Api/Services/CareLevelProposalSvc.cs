/*
 * Serves the care level questions and turns a set of answers for a pre-registration into a
 * proposed care level. The questions are read through a distributed cache, so repeated requests
 * don't query the table. CalculateLevelAsync checks its input and loads the pre-registration. It
 * then passes the answers as facts to a rule inference engine, parses the concluded level as an
 * integer and stores it. The stored proposal header is saved before its answer detail rows, which
 * point back to it.
 */
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
    public class CareLevelProposalSvc : BaseSvc, ICareLevelProposalSvc
    {
        private readonly IDistributedCacheSvc _cacheSvc;
        public CareLevelProposalSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc, IDistributedCacheSvc cacheSvc) :
            base(context, localizer, currentUserSvc)
        {
            _cacheSvc = cacheSvc;
        }


        public async Task<StatusDto<IEnumerable<CareLevelQuestionRes>>> GetQuestionsAsync()
        {
            var result = new StatusDto<IEnumerable<CareLevelQuestionRes>>();

            // The cached list is stored under the key "CareLevelQuestion", with 60 passed as the
            // cache's lifetime argument. The factory runs only when the key is missing.
            var data = await _cacheSvc.GetAndIfNotExistsSetAsync("CareLevelQuestion", () => _context.YbBasamakOneriSoru.Select(s => new CareLevelQuestionRes
            {
                Code = s.Kodu,
                Description = s.Aciklama,
                Id = s.Id
            }).ToList(), 60);

            result.Result = data;
            // An empty question list is still returned as Result, but the status becomes
            // NoContent.
            if (!result.Result.Any())
                result.Set(HttpStatusCode.NoContent);
            return result;
        }

        public async Task<StatusDto<int>> CalculateLevelAsync(CareLevelProposalReq dto)
        {
            var status = new StatusDto<int>();
            // The checks run in this order: dto, then Answers, then the pre-registration lookup.
            // The first failure returns before any inference or write.
            if (dto is null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "dto"]);

            if (dto.Answers is null || dto.Answers.Count == 0)
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "Answers"]);

            var preRegister = await _context.Onkayit.FirstOrDefaultAsync(a => a.Id == dto.PreRegisterId);

            if (preRegister is null)
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "PreRegisterId"]);

            string? level = CareLevelRuleIEngine(dto.Answers);

            // A null level means no rule reached a level conclusion from the given answers. In
            // that case nothing is saved.
            if (level is null)
                return status.Set(HttpStatusCode.BadRequest, _localizer["CouldNotCareLevelProposal"]);

            // The engine's text conclusion is parsed as an integer, so "3" becomes 3. This value
            // is both returned and stored.
            status.Result = Convert.ToInt32(level);
            await AddAsync(status.Result, preRegister, dto);
            return status;
        }

        private static string? CareLevelRuleIEngine(IEnumerable<CareLevelQuestionAnswerReq> answers)
        {
            var engine = RuleInferenceEngineExtension.GetCareLevelInferenceEngine();
            foreach (var answer in answers)
            {
                // Each answer becomes a fact "code is answer", for example code 5 with answer
                // "Yes" gives the clause ("5", "Yes").
                engine.AddFact(new chen0040.ExpertSystem.IsClause(answer.Code.ToString(), answer.Answer));
            }
            // The engine is asked for the "level" variable with an empty list of unproved
            // conditions.
            var conclusion = engine.Infer("level", new List<chen0040.ExpertSystem.Clause>());
            return conclusion?.Value;

        }

        private async Task AddAsync(int level, Onkayit preRegister, CareLevelProposalReq dto)
        {
            var careLevelProposal = new YbBasamakOneri
            {
                OnerilenBasamak = level,
                OnkayitId = preRegister.Id,
                YatPol = preRegister.YatPol,
                ProtokolNo = preRegister.YuklenenProtokol.GetValueOrDefault(),
                IslemTarihi = DateTime.Now,
                IslemYapan = _currentUserSvc.UserId,
                OturumKodu = _currentUserSvc.Sid
            };

            await _context.YbBasamakOneri.AddAsync(careLevelProposal);
            // This first save gives careLevelProposal its Id. The detail rows below read that Id
            // as they are enumerated during AddRangeAsync, so the save must come first.
            await _context.SaveChangesAsync();

            // There is one detail row per answer, each tied to the proposal and to its question's
            // Id.
            var detail = dto.Answers.Select(s => new YbBasamakOneriDetay
            {
                BasamakOneriId = careLevelProposal.Id,
                BasamakSoruId = s.Id,
                Cevap = s.Answer
            });

            await _context.YbBasamakOneriDetay.AddRangeAsync(detail);
            await _context.SaveChangesAsync();
        }
    }
}
