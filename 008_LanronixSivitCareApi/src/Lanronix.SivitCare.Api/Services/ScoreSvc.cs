/*
 * Stores, queries and soft-deletes clinical score records, and exposes a set of stateless score
 * calculators. Each Score row keeps its request and result JSON as UTF-8 bytes, and ToDto turns
 * them back into text for every read query. Saving a score also keeps a linked GlaskowKomaSkala
 * row in step, keyed by OnkayitId and the hash of the score date. Deleting a Gks score removes
 * that row. After an insert, the score is logged, compared with ApacheII alert thresholds, passed
 * to the rule-assignment job and recorded as the patient's latest value. The calculator methods
 * just wrap library results in a StatusDto.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Extensions;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Attribute;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities.Interface.ScoreLogger;
using Lanronix.SivitCare.Ef.Model.Dto;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Lanronix.Clinical.Utils;
using Lanronix.Clinical.Utils.Dto;
using LanroNix.Model.Dto;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using static LanroNix.Model.Dto.StatusDto;
using ScoreReq = Lanronix.SivitCare.Api.Model.Dto.Request.ScoreReq;

namespace Lanronix.SivitCare.Api.Services
{
    /// <summary>
    /// Customizes the CrudSvc base for Score rows through its overridden hooks and adds the read
    /// queries and calculator entry points that IScoreSvc declares.
    /// </summary>
    public class ScoreSvc : CrudSvc<Score, ScoreRes, ScoreReq>, IScoreSvc
    {
        /// <summary>
        /// Passed to the clinical calculators that take a localizer, so their result text comes out
        /// localized.
        /// </summary>
        private readonly IStringLocalizer<ClinicalResource> _clinicLocalizer;
        /// <summary>
        /// Receives the patient history events raised when an ApacheII score crosses a threshold.
        /// </summary>
        private readonly IHistoryEventSvc _historyEventSvc;
        /// <summary>
        /// Schedules rule checks from each inserted score's deserialized output data.
        /// </summary>
        private readonly IJobRuleAssignSvc _jobRuleAssignSvc;
        /// <summary>
        /// Holds the most recent value per patient and score type, which the last-value reads
        /// return.
        /// </summary>
        private readonly ILatestValuesSvc _latestValuesSvc;
        /// <summary>
        /// Used to resolve the IScoreLogger implementation whose type is named by a
        /// ScoreLoggerTypeAttribute.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Supplies the ApacheII threshold values for each patient and priority level.
        /// </summary>
        private readonly IPatientReferenceSvc _patientReferenceSvc;

        public ScoreSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc,
            IHistoryEventSvc historyEventSvc,
            IStringLocalizer<ClinicalResource> clinicLocalize,
            ILatestValuesSvc latestValuesSvc,
            IJobRuleAssignSvc jobRuleAssignSvc,
            IServiceProvider serviceProvider,
            IPatientReferenceSvc patientReferenceSvc) : base(context, localizer, currentUserSvc)
        {
            _historyEventSvc = historyEventSvc;
            _clinicLocalizer = clinicLocalize;
            _latestValuesSvc = latestValuesSvc;
            _jobRuleAssignSvc = jobRuleAssignSvc;
            _serviceProvider = serviceProvider;
            _patientReferenceSvc = patientReferenceSvc;
        }

        /// <summary>
        /// Points the base CRUD operations at the Score table.
        /// </summary>
        protected override DbSet<Score> Table => _context.Score;

        /// <summary>
        /// A null yatPol falls back to "Y". Because ToEntity stores "Y" for every non-Gks score,
        /// the default finds all of them.
        /// </summary>
        public async Task<StatusDto<IEnumerable<ScoreRes>>> GetAllAsync(int protocolNo, ScoreType type, string yatPol = "Y")
        {
            var status = new StatusDto<IEnumerable<ScoreRes>>();
            // Deleted is treated as null-or-0 meaning live, so rows marked 1 are excluded; results
            // are newest TransactionDate first.
            status.Result = await _context.Score
                    .Where(w => w.YatPol == (yatPol ?? "Y") && w.ProtokolNo == protocolNo && (w.Deleted ?? 0) == 0 && w.Tur == type)
                    .OrderByDescending(x => x.TransactionDate).Select(ToDto())
                    .ToListAsync();
            // An empty match still returns an empty list as Result, with the status set to
            // NoContent.
            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        /// <summary>
        /// Same filter as GetAllAsync but keyed by OnkayitId and ignoring YatPol and protocol;
        /// sorting on the projected Date equals sorting on TransactionDate.
        /// </summary>
        public async Task<StatusDto<IEnumerable<ScoreRes>>> GetAllByPreRegisterIdAsync(int preRegisterId, ScoreType type)
        {
            var status = new StatusDto<IEnumerable<ScoreRes>>();
            status.Result = await _context.Score.Where(w => w.OnkayitId == preRegisterId && (w.Deleted ?? 0) == 0 && w.Tur == type).Select(ToDto()).OrderByDescending(x => x.Date).ToListAsync();
            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }
        /// <summary>
        /// Returns all live scores of the given types with no ordering; an empty types array
        /// matches nothing and yields NoContent.
        /// </summary>
        public async Task<StatusDto<IEnumerable<ScoreRes>>> GetScoresAsync(int preRegisterId, params ScoreType[] types)
        {
            var status = new StatusDto<IEnumerable<ScoreRes>>();
            status.Result = await _context.Score
                .Where(w => w.OnkayitId == preRegisterId && (w.Deleted ?? 0) == 0 && types.Contains(w.Tur))
                .Select(ToDto()).ToListAsync();
            if (!status.Result.Any())
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }


        /// <summary>
        /// Takes the single newest live score of a type, by TransactionDate; a null Result means
        /// none exists and the status becomes NoContent.
        /// </summary>
        public async Task<StatusDto<ScoreRes>> GetLastScoreAsync(int preRegisterId, ScoreType type)
        {
            var status = new StatusDto<ScoreRes>();
            status.Result = await _context.Score
                      .Where(w => w.OnkayitId == preRegisterId && (w.Deleted ?? 0) == 0 && w.Tur == type)
                      .OrderByDescending(x => x.TransactionDate).Select(ToDto()).FirstOrDefaultAsync();

            if (status.Result == null)
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        /// <summary>
        /// Reads from the latest-values store rather than the Score table, so the value reflects
        /// what InsertAfterAsync last recorded.
        /// </summary>
        public async Task<StatusDto<string>> GetLastScoreValueAsync(int preRegisterId, ScoreType typ)
        {
            var status = new StatusDto<string>();
            status.Result = await _latestValuesSvc.GetLastValueAsync(preRegisterId, typ);
            if (status.Result == null)
            {
                status.Set(HttpStatusCode.NoContent);
            }

            return status;
        }

        /// <summary>
        /// Passes straight through to the latest-values service, including its status.
        /// </summary>
        public async Task<StatusDto<IEnumerable<LatestValueDto<ScoreType>>>> GetLastScoresAsync(int preRegisterId)
        {
            return await _latestValuesSvc.GetLastScoreValuesAsync(preRegisterId);
        }

        /// <summary>
        /// Runs the base step first, then adds or updates the linked GlaskowKomaSkala row for the
        /// same request on every save.
        /// </summary>
        protected override async Task SaveChangeBeforeAsync(StatusDto status, Score entity, ScoreReq dto)
        {
            await base.SaveChangeBeforeAsync(status, entity, dto);
            await UpdateOrAddGKS(dto);
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so a request missing both InData and
        /// OutData reports only InData.
        /// </summary>
        protected override void SaveChangeValid(StatusDto<ScoreRes> status, ScoreReq dto)
        {
            base.SaveChangeValid(status, dto);
            if (string.IsNullOrEmpty(dto.InData))
            {
                status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "InData"]);
                return;
            }

            if (string.IsNullOrEmpty(dto.OutData))
            {
                status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "OutData"]);
                return;
            }

            // Runs only when both JSON payloads are present, because it deserializes them.
            ScoreTypeValid(status, dto);
        }

        /// <summary>
        /// Checks that the score type carries a ScoreTypeAttribute and that InData and OutData
        /// deserialize into the attribute's InType and OutType.
        /// </summary>
        private void ScoreTypeValid(StatusDto<ScoreRes> status, ScoreReq dto)
        {
            // A type without the attribute cannot be checked or later processed, so it is rejected
            // as invalid.
            var scoreType = dto.ScoreType.GetAttribute<ScoreTypeAttribute>();
            if (scoreType is null)
            {
                status.Set(HttpStatusCode.BadRequest, _localizer["Invalid", "ScoreType"]);
                return;
            }

            // Uses default serializer options, so property names must match the InType members
            // exactly; the JSON literal null gives null and is rejected, while malformed JSON
            // throws JsonException instead of setting a status.
            var inData = JsonSerializer.Deserialize(dto.InData, scoreType.InType);
            if (inData == null)
            {
                status.Set(HttpStatusCode.BadRequest, nameof(dto.InData));
                return;
            }

            // Same rule for OutData; the last check needs no return because nothing follows it.
            var outData = JsonSerializer.Deserialize(dto.OutData, scoreType.OutType);
            if (outData == null)
            {
                status.Set(HttpStatusCode.BadRequest, nameof(dto.OutData));
            }
        }

        /// <summary>
        /// Stamps the acting user and session on the entity in addition to what the base sets.
        /// </summary>
        protected override void AddOtherProperty(Score entity)
        {
            base.AddOtherProperty(entity);
            entity.TransactionByUser = _currentUserSvc.UserId;
            entity.OturumKodu = _currentUserSvc.Sid;
        }

        /// <summary>
        /// Post-insert pipeline: log the score, raise an ApacheII alert if needed, queue rule
        /// assignment, then update the latest value.
        /// </summary>
        protected override async Task InsertAfterAsync(Score entity, ScoreReq dto)
        {
            // Does nothing for score types without a ScoreLoggerTypeAttribute.
            await AddScoreLoggerAsync(entity);
            // Both thresholds are looked up for the patient on every insert, whatever the score
            // type, using the ApacheII score type and the Apach rule.
            var critical = await _patientReferenceSvc.GetScoreValue(entity.OnkayitId, Ef.Entities.Enums.ScoreType.ApacheIIScore, RuleType.Apach, PriorityType.HighRisk);
            var attention = await _patientReferenceSvc.GetScoreValue(entity.OnkayitId, Ef.Entities.Enums.ScoreType.ApacheIIScore, RuleType.Apach, PriorityType.Suspicious);
            // Example: with a Suspicious threshold of 20 and a HighRisk threshold of 25, ApacheII
            // scores of 15, 22 and 27 give no event, a Suspicious event and a HighRisk event.
            if (entity.Tur == ScoreType.ApacheIIScore && entity.Skor >= attention.Value)
            {
                // The higher HighRisk threshold is checked inside the Suspicious branch, so
                // exactly one event is raised per crossing.
                if (entity.Skor >= critical.Value)
                {
                    // predict is false here, so the message reads as an observed finding rather
                    // than a possible one.
                    await AddEvent(entity.Skor.ConvertTo<string>(), PriorityType.HighRisk, entity.ProtokolNo, RuleType.Apach, false);
                }
                else
                {
                    await AddEvent(entity.Skor.ConvertTo<string>(), PriorityType.Suspicious, entity.ProtokolNo, RuleType.Apach, true);
                }
            }

            // Reads the attribute again to get the output type and trigger timing for the
            // rule-assignment job.
            var scoreType = entity.Tur.GetAttribute<ScoreTypeAttribute>();
            // OutData is decoded from its stored UTF-8 bytes and deserialized case-insensitively
            // into the type-specific output object.
            await _jobRuleAssignSvc.CreateAsync(new CreateRuleAssignDto()
            {
                Data = JsonSerializer.Deserialize(Encoding.UTF8.GetString(entity.OutData), scoreType.OutType, new JsonSerializerOptions { PropertyNameCaseInsensitive = true }),
                TriggerTimeType = scoreType.TriggerTimeType,
                ProcessDate = entity.TransactionDate,
                PreRegisterId = entity.OnkayitId
            });
            // The score is formatted with the invariant culture, so the stored text does not
            // depend on the server's culture.
            await _latestValuesSvc.AddOrUpdateAsync(entity.OnkayitId, entity.Skor.ToString(CultureInfo.InvariantCulture), entity.Tur);
        }

        /// <summary>
        /// Keeps one ApacheScore row per OnkayitId and lets a type-specific logger write the new
        /// score into it.
        /// </summary>
        private async Task AddScoreLoggerAsync(Score score)
        {
            var scoreType = score.Tur.GetAttribute<ScoreLoggerTypeAttribute>();
            if (scoreType == null)
            {
                return;
            }

            // Reuses the patient's existing row if there is one; otherwise a new row is created
            // and added to the context.
            var entity = await _context.ApacheScore.FirstOrDefaultAsync(f => f.OnkayitId == score.OnkayitId);

            if (entity == null)
            {
                entity = new ApacheScore()
                {
                    OnkayitId = score.OnkayitId,
                    IslemTarihi = DateTime.Now,
                    OturumKodu = _currentUserSvc.Sid,
                    IslemYapan = _currentUserSvc.UserId
                };
                await _context.ApacheScore.AddAsync(entity);
            }
            // The logger is resolved from dependency injection by the Type named in the attribute
            // and then given the shared row and the new score.
            var scoreLogger = _serviceProvider.GetService(scoreType.Type) as IScoreLogger;
            await scoreLogger?.AddScoreLog(entity, score);

        }

        /// <summary>
        /// Adds an active history event whose description is the localized rule name wrapped in an
        /// observed or predicted phrase.
        /// </summary>
        private async Task AddEvent(string value, PriorityType priority, int protocolNo, RuleType ruleType, bool predict)
        {
            var message = _localizer[ruleType.ToString()];
            // With predict true the message uses the "MayBeSeenInThePatient" resource; otherwise
            // it uses "ObservedInThePatient".
            message = predict ? _localizer["MayBeSeenInThePatient", message] : _localizer["ObservedInThePatient", message];
            await _historyEventSvc.AddAsync(new IcHistoryEvent()
            {
                Date = DateTime.Now,
                Description = message,
                Value = value,
                YatPol = "Y",
                ProtocolNo = protocolNo,
                VitalDefinitionId = null,
                PriorityType = priority,
                Aktif = 1,
                KuralTipi = ruleType
            });
        }

        /// <summary>
        /// Soft-deleted rows are invisible here, so looking up a deleted id returns null just as a
        /// missing id does.
        /// </summary>
        protected override async Task<Score> GetEntityByIdAsync(int id)
        {
            return await Table.FirstOrDefaultAsync(f => f.Id == id && (f.Deleted ?? 0) == 0);
        }

        /// <summary>
        /// Soft delete: the row stays, marked with Deleted = 1 and a delete timestamp.
        /// </summary>
        protected override void Delete(ref Score entity)
        {
            entity.Deleted = 1;
            entity.DeleteDate = DateTime.Now;
            // Only Gks scores have a linked GlaskowKomaSkala row to remove.
            if (entity.Tur == ScoreType.Gks)
            {
                var preRegisterId = entity.OnkayitId;
                // Rebuilds the same key AddGKS stored: ToEntity sets TransactionDate from
                // dto.Date, so hashing it gives the original SkorlamaId.
                var skorlamaId = entity.TransactionDate.GetHashCode();
                // Delete is synchronous, so the async lookup is waited on in place.
                var gstEntity = _context.GlaskowKomaSkala.FirstOrDefaultAsync(x => x.OnkayitId == preRegisterId && x.SkorlamaId == skorlamaId)
                                                         .GetAwaiter()
                                                         .GetResult();
                if (gstEntity is not null)
                {
                    _context.GlaskowKomaSkala.Remove(gstEntity);
                }
            }
        }

        /// <summary>
        /// Copies the request into the entity; InData and OutData are kept as UTF-8 bytes.
        /// </summary>
        protected override void ToEntity(ref Score entity, ScoreReq dto)
        {
            entity.Skor = dto.Score;
            entity.Tur = dto.ScoreType;
            entity.TransactionDate = dto.Date;
            entity.OnkayitId = dto.PreRegisterId;
            entity.InData = Encoding.UTF8.GetBytes(dto.InData);
            entity.OutData = Encoding.UTF8.GetBytes(dto.OutData);
            // ProtokolNo comes from the pre-registration's YuklenenProtokol; a missing Onkayit row
            // or a null value gives 0.
            entity.ProtokolNo = _context.Onkayit.Where(w => w.Id == dto.PreRegisterId).Select(s => s.YuklenenProtokol).FirstOrDefault().GetValueOrDefault();
            // Only Gks scores keep the caller's YatPol; every other type is stored as "Y".
            if (dto.ScoreType == ScoreType.Gks)
            {
                entity.YatPol = dto.YatPol;
            }
            else
            {
                entity.YatPol = "Y";
            }
            entity.SepsisStatus = dto.SepsisStatus;
            entity.SepticShock = dto.SepticShock;
        }

        /// <summary>
        /// Used inside LINQ queries as an expression; null byte columns come back as empty strings
        /// instead of null.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<Score, ScoreRes>> ToDto()
        {
            return score => new ScoreRes
            {
                Date = score.TransactionDate,
                Score = score.Skor,
                ProtocolNo = score.ProtokolNo,
                PreRegisterId = score.OnkayitId,
                ScoreType = score.Tur,
                Id = score.Id,
                InData = score.InData != null ? Encoding.UTF8.GetString(score.InData) : "",
                OutData = score.OutData != null ? Encoding.UTF8.GetString(score.OutData) : "",
                SepsisStatus = score.SepsisStatus,
                SepticShock = score.SepticShock
            };
        }

        /// <summary>
        /// Creates a new GlaskowKomaSkala row from a Gks request and does nothing for other score
        /// types.
        /// </summary>
        private async Task AddGKS(ScoreReq dto)
        {
            var scoreType = dto.ScoreType.GetAttribute<ScoreTypeAttribute>();
            // The attribute is fetched before the type check but is only used inside the Gks
            // branch.
            if (dto.ScoreType == ScoreType.Gks)
            {
                var jsonDocumentTypeOptions = new JsonSerializerOptions()
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                };
                // Deserializes InData with a camelCase naming policy into the Gks input type and
                // casts it to NewGlasgowInputDto.
                var data = JsonSerializer.Deserialize(dto.InData, scoreType.InType, jsonDocumentTypeOptions) as NewGlasgowInputDto;
                // SkorlamaId is the hash of the request date, which ties this row to its Score for
                // later updates and deletes; the boolean flags are stored as "T"/"F".
                var glgbEntity = new GlaskowKomaSkala()
                {
                    IslemTarihi = DateTime.Now,
                    KayitTarihi = DateTime.Now,
                    IslemYapan = _currentUserSvc.UserId,
                    OturumKodu = _currentUserSvc.Sid,
                    OnkayitId = dto.PreRegisterId,
                    EriskinPediatrik = data.IsPediatric ? 2 : 1,
                    HayatiTehlike = data.IsLifeDanger ? "T" : "F",
                    Sedasyon = data.isThereSedation ? "T" : "F",
                    BeyinOlumDegerlendirmeYapıldı = data.wasRatedBraindeath ? "T" : "F",
                    SkorlamaId = dto.Date.GetHashCode()
                };
                // The three responses go to either the Pediatrik or the Eriskin columns, matching
                // EriskinPediatrik (2 for pediatric, 1 for adult); the other set is left unset.
                if (data.IsPediatric)
                {
                    glgbEntity.PediatrikGozacma = (int)data.EyeRespone;
                    glgbEntity.PediatrikVebralY = (int)data.VerbalResponse;
                    glgbEntity.PediatrikMotorY = (int)data.MotorResponse;
                }
                else
                {
                    glgbEntity.EriskinGozacma = (int)data.EyeRespone;
                    glgbEntity.EriskinVebralY = (int)data.VerbalResponse;
                    glgbEntity.EriskinMotorY = (int)data.MotorResponse;
                }

                // The row is only added to the context here and is written with the rest of the
                // save.
                await _context.GlaskowKomaSkala.AddAsync(glgbEntity);
            }
        }

        /// <summary>
        /// Finds a GlaskowKomaSkala row by OnkayitId and the hash of the request date; it updates
        /// that row for Gks requests, or calls AddGKS when there is none.
        /// </summary>
        private async Task UpdateOrAddGKS(ScoreReq dto)
        {
            var preRegisterId = dto.PreRegisterId;
            var skorlamaId = dto.Date.GetHashCode();

            var gstEntity = await _context.GlaskowKomaSkala.FirstOrDefaultAsync(x => x.OnkayitId == preRegisterId && x.SkorlamaId == skorlamaId);

            // The lookup does not check the score type, so a non-Gks request that matches an
            // existing row leaves it unchanged.
            if (gstEntity is not null)
            {
                var scoreType = dto.ScoreType.GetAttribute<ScoreTypeAttribute>();
                if (dto.ScoreType == ScoreType.Gks)
                {
                    var jsonDocumentTypeOptions = new JsonSerializerOptions()
                    {
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                    };
                    var data = JsonSerializer.Deserialize(dto.InData, scoreType.InType, jsonDocumentTypeOptions) as NewGlasgowInputDto;
                    gstEntity.IslemTarihi = DateTime.Now;
                    gstEntity.IslemYapan = _currentUserSvc.UserId;
                    gstEntity.OturumKodu = _currentUserSvc.Sid;
                    // Refreshes the audit fields and flags; KayitTarihi and SkorlamaId keep their
                    // original values.
                    gstEntity.EriskinPediatrik = data.IsPediatric ? 2 : 1;
                    gstEntity.HayatiTehlike = data.IsLifeDanger ? "T" : "F";
                    gstEntity.BeyinOlumDegerlendirmeYapıldı = data.wasRatedBraindeath ? "T" : "F";
                    gstEntity.Sedasyon = data.isThereSedation ? "T" : "F";
                    // A switch between pediatric and adult rewrites only the columns for the new
                    // side and leaves the earlier side's values in place.
                    if (data.IsPediatric)
                    {
                        gstEntity.PediatrikGozacma = (int)data.EyeRespone;
                        gstEntity.PediatrikVebralY = (int)data.VerbalResponse;
                        gstEntity.PediatrikMotorY = (int)data.MotorResponse;

                    }
                    else
                    {
                        gstEntity.EriskinGozacma = (int)data.EyeRespone;
                        gstEntity.EriskinVebralY = (int)data.VerbalResponse;
                        gstEntity.EriskinMotorY = (int)data.MotorResponse;
                    }
                    // Marks the tracked row as modified so the update is saved with the score.
                    _context.GlaskowKomaSkala.Update(gstEntity);
                }
            }
            else
            {
                // AddGKS itself checks for Gks, so other types add nothing here.
                await AddGKS(dto);
            }
        }
        /// <summary>
        /// Each calculator method wraps a static library calculation in a StatusDto without setting
        /// a status; anything the calculator returns or throws passes straight through.
        /// </summary>
        public StatusDto<ApacheResultDto> ApacheCalculate(ApacheInputDto data)
        {
            var result = new StatusDto<ApacheResultDto>();
            result.Result = Lanronix.Clinical.Utils.ApacheCalculator.Calculate(data, _clinicLocalizer);
            return result;
        }


        /// <summary>
        /// Uses the clinical localizer, like the ApacheII calculation, so text in the result is
        /// localized.
        /// </summary>
        public StatusDto<SapsResultDto> SapsCalculate(SapsInputDto data)
        {
            var result = new StatusDto<SapsResultDto>();
            result.Result = SapsCalculator.Calculate(data, _clinicLocalizer);
            return result;
        }

        public StatusDto<SofaResultDto> SofaCalculate(SofaInputDto data)
        {
            var result = new StatusDto<SofaResultDto>();
            result.Result = SofaCalculator.Calculate(data, _clinicLocalizer);
            return result;
        }

        public StatusDto<EuroResultDto> EuroCalculate(EuroInputDto dto)
        {
            var result = new StatusDto<EuroResultDto>();
            result.Result = EuroScoreCalculator.Calculate(dto, _clinicLocalizer);
            return result;
        }

        public StatusDto<PrismResultDto> PrismCalculate(PrismInputDto dto)
        {
            var result = new StatusDto<PrismResultDto>();
            result.Result = PrismCalculator.Calculate(dto, _clinicLocalizer);
            return result;
        }

        /// <summary>
        /// This calculator takes no localizer, so its result carries whatever text the library
        /// builds by itself.
        /// </summary>
        public StatusDto<ApgarScoreResultDto> ApgarCalculate(ApgarInputDto dto)
        {
            var result = new StatusDto<ApgarScoreResultDto>();
            result.Result = ApgarScoreCalculator.Calculate(dto);
            return result;
        }

        public StatusDto<Snap2ResultDto> Snap2Calculate(Snap2InputDto dto)
        {
            var result = new StatusDto<Snap2ResultDto>();
            result.Result = Snap2Calculator.Calculate(dto, _clinicLocalizer);
            return result;
        }

        public StatusDto<GfrResultDto> GfrCalculate(GfrInputDto dto)
        {
            var result = new StatusDto<GfrResultDto>();
            result.Result = GfrMdrdCalculator.Calculate(dto, _clinicLocalizer);
            return result;
        }

        public StatusDto<CasusResultDto> CasusAdditiveCalculate(CasusAdditiveInputDto dto)
        {
            var result = new StatusDto<CasusResultDto>();
            result.Result = CasusAdditiveCalculator.Calculate(dto, _clinicLocalizer);
            return result;
        }

        public StatusDto<CasusResultDto> CasusLogisticCalculate(CasusLogisticInputDto dto)
        {
            var result = new StatusDto<CasusResultDto>();
            result.Result = CasusLogisticCalculator.Calculate(dto);
            return result;
        }

        public StatusDto<BradenResultDto> BradenCalculate(BradenInputDto dto)
        {
            var result = new StatusDto<BradenResultDto>();
            result.Result = Clinical.Utils.BradenCalculator.Calculate(dto);
            return result;
        }

        public StatusDto<BradenQResultDto> BradenQCalculate(BradenQInputDto dto)
        {
            var result = new StatusDto<BradenQResultDto>();
            result.Result = BradenQCalculator.Calculate(dto);
            return result;
        }

        public StatusDto<PushResultDto> PushCalculate(PushInputDto dto)
        {
            var result = new StatusDto<PushResultDto>();
            result.Result = PushCalculator.Calculate(dto);
            return result;
        }

        public StatusDto<NortonResultDto> NortonCalculate(NortonInputDto dto)
        {
            var result = new StatusDto<NortonResultDto>();
            result.Result = NortonCalculator.Calculate(dto);
            return result;
        }

        /// <summary>
        /// Works on GlasgowInputDto, not the NewGlasgowInputDto used when storing Gks rows.
        /// </summary>
        public StatusDto<GlasgowResultDto> GksCalculate(GlasgowInputDto dto)
        {
            var result = new StatusDto<GlasgowResultDto>();
            result.Result = GlasgowScoreCalculator.Calculate(dto);
            return result;
        }
        public StatusDto<PelodResultDto> PelodCalculate(PelodInputDto dto)
        {
            var result = new StatusDto<PelodResultDto>();
            result.Result = PelodScoreCalculator.Calculate(dto, _clinicLocalizer);
            return result;
        }
        public StatusDto<EmaResultDto> EmaCalculate(EmaInputDto dto)
        {
            var result = new StatusDto<EmaResultDto>();
            result.Result = EmaCalculator.Calculate(dto, _clinicLocalizer);
            return result;
        }

        public StatusDto<QSofaResultDto> QSofaCalculate(QSofaInputDto dto)
        {
            var result = new StatusDto<QSofaResultDto>();
            result.Result = QSofaCalculator.Calculate(dto);
            return result;
        }

        public StatusDto<AaO2GradientResultDto> AaO2GradientCalculate(AaO2GradientInputDto dto)
        {
            var result = new StatusDto<AaO2GradientResultDto>();
            result.Result = AaO2GradientCalculator.Calculate(dto, _clinicLocalizer);
            return result;
        }

        /// <summary>
        /// Replaces the base add-time hook with a no-op, so inserts pass through the
        /// SaveChangeValid checks only.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<ScoreRes> status, ScoreReq dto)
        {
            return Task.CompletedTask;
        }

    }
}
