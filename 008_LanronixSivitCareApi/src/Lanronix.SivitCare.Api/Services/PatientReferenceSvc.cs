/*
 * Stores and serves reference ranges for vitals and scores for each pre-registration, layered over
 * built-in defaults from PatientReferenceRepository. Every read in this class goes through
 * GetQuery, so rows with Silindi set to 1 are ignored. Settings reads load the stored rows, group
 * them by rule, and merge each group with the default group for the same rule; a stored entry
 * replaces a default entry of the same type. Single-value lookups query the database first and
 * fall back to the default list when no row matches. Writes use the base CRUD flow, with overrides
 * that stamp audit fields and turn deletes into soft deletes.
 */
using Lanronix.SivitCare.Api.Constants;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using System.Linq;

namespace Lanronix.SivitCare.Api.Services
{

    public class PatientReferenceSvc : CrudSvc<YbHastaReferansAralik, PatientReferenceRes, PatientReferenceReq>, IPatientReferenceSvc
    {
        public PatientReferenceSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc) { }
        protected override DbSet<YbHastaReferansAralik> Table => _context.YbHastaReferansAralik;

        public async Task<StatusDto<IEnumerable<PatientReferenceRes>>> GetByPreRegisterIdAsync(int preRegisterId)
        {
            var status = new StatusDto<IEnumerable<PatientReferenceRes>>();

            status.Result = await GetQuery()
                .Where(x => x.OnkayitId == preRegisterId)
                .Select(ToDto())
                .ToListAsync();

            // An empty result sets NoContent, and Result still holds the empty list.
            if (!status.Result.Any())
            {
                status.Set(System.Net.HttpStatusCode.NoContent);
            }

            return status;
        }

        /// <summary>
        /// Turns flat default entries into one settings object per rule. Entries with a VitalDef go
        /// to Vitals and entries with a Score go to Scores, so an entry with both appears twice and
        /// an entry with neither is dropped. Ids are left unset, unlike in CreateRuleSettingsDto.
        /// </summary>
        private IEnumerable<PatienReferenceRuleSettingsDto> GetReferenceSettingsInternal(IEnumerable<PatientReferenceValueDto> references)
        {
            return references
                    .GroupBy(r => r.Rule)
                    .Select(g => new PatienReferenceRuleSettingsDto
                    {
                        Rule = g.Key,
                        Vitals = g
                            .Where(x => x.VitalDef != null)
                            .Select(r => new ValueNameDto<VitalDefType?>
                            {
                                Type = r.VitalDef,
                                Priority = r.PriorityType,
                                Value = r.Value,
                            }).ToList(),
                        Scores = g
                            .Where(x => x.Score != null)
                            .Select(r => new ValueNameDto<ScoreType?>
                            {
                                Type = r.Score,
                                Priority = r.PriorityType,
                                Value = r.Value
                            }).ToList(),
                    });

        }

        /// <summary>
        /// The items are dynamic, so member access is bound at runtime. Value takes Max, then Min,
        /// and reads Value only when both are null; for example, a row with Min 90 and Max null
        /// yields 90.
        /// </summary>
        private PatienReferenceRuleSettingsDto CreateRuleSettingsDto(RuleType rule, IEnumerable<dynamic> items)
        {
            return new PatienReferenceRuleSettingsDto
            {
                Rule = rule,
                Vitals = items
                    .Where(r => r.IzlemTanimId != null)
                    .Select(r => new ValueNameDto<VitalDefType?>
                    {
                        Id = r.Id,
                        Type = r.IzlemTanimId,
                        Priority = r.OncelikTuru,
                        Value = r.Max ?? r.Min ?? r.Value
                    }).ToList(),
                Scores = items
                    .Where(r => r.SkorTuru != null)
                    .Select(r => new ValueNameDto<ScoreType?>
                    {
                        Id = r.Id,
                        Type = r.SkorTuru,
                        Priority = r.OncelikTuru,
                        Value = r.Max ?? r.Min ?? r.Value
                    }).ToList()
            };
        }

        /// <summary>
        /// With one side null, the other side is returned as is, which can be null. Otherwise
        /// defaultRef is changed in place. Stored entries come first, then the defaults whose Type
        /// is not already stored; stored vital A with defaults A and B gives [stored A, default B].
        /// The default objects are rebuilt on each call, so the change does not outlive the
        /// request.
        /// </summary>
        private PatienReferenceRuleSettingsDto MergeReferences(PatienReferenceRuleSettingsDto? dbRef, PatienReferenceRuleSettingsDto? defaultRef)
        {
            if (dbRef == null)
            {
                return defaultRef;
            }

            if (defaultRef == null)
            {
                return dbRef;
            }

            defaultRef.Vitals = dbRef.Vitals.Concat(defaultRef.Vitals.Where(v => !dbRef.Vitals.Any(dv => dv.Type == v.Type))).ToList();
            defaultRef.Scores = dbRef.Scores.Concat(defaultRef.Scores.Where(s => !dbRef.Scores.Any(ds => ds.Type == s.Type))).ToList();

            return defaultRef;
        }

        /// <summary>
        /// When rule is null, rows of every rule for the pre-registration are returned.
        /// </summary>
        private IQueryable<YbHastaReferansAralik> GetBaseQuery(int preRegisterId, RuleType? rule = null)
        {
            var query = GetQuery().Where(x => x.OnkayitId == preRegisterId);
            if (rule != null)
            {
                query = query.Where(x => x.KuralTipi == rule);
            }

            return query;
        }

        /// <summary>
        /// The rows are materialized before grouping because CreateRuleSettingsDto works on dynamic
        /// items in memory. A rule with no rows produces no group.
        /// </summary>
        private async Task<List<PatienReferenceRuleSettingsDto>> GetDbReferences(int preRegisterId, RuleType? rule = null)
        {
            return (await GetBaseQuery(preRegisterId, rule).ToListAsync())
                .GroupBy(r => r.KuralTipi)
                .Select(g => CreateRuleSettingsDto(g.Key, g))
                .ToList();
        }

        /// <summary>
        /// Only the rule keys from the defaults are walked, so a rule that exists only in the
        /// database is left out of the result. GroupBy makes each key unique, so neither
        /// ToDictionary call meets a duplicate.
        /// </summary>
        public async Task<StatusDto<List<PatienReferenceRuleSettingsDto>>> GetReferenceSettings(int preRegisterId)
        {
            var dbReferences = (await GetDbReferences(preRegisterId)).ToDictionary(r => r.Rule);
            var defaultReferences = GetReferenceSettingsInternal(Constants.PatientReferenceRepository.GetPatientReferences()).ToDictionary(r => r.Rule);

            var items = defaultReferences.Keys
                .Select(rule => MergeReferences(
                    dbReferences.TryGetValue(rule, out var db) ? db : null,
                    defaultReferences[rule]))
                .ToList();

            var status = new StatusDto<List<PatienReferenceRuleSettingsDto>>() { Result = items };

            // This can only be empty when the default repository has no entries.
            if (!status.Result.Any())
            {
                status.Set(System.Net.HttpStatusCode.NoContent);
            }

            return status;
        }

        /// <summary>
        /// The defaults are filtered to the rule before grouping, so at most one group exists and
        /// FirstOrDefault takes it. NoContent is set when neither the database nor the defaults
        /// know the rule.
        /// </summary>
        public async Task<StatusDto<PatienReferenceRuleSettingsDto>> GetReferenceSettingsByRule(int preRegisterId, RuleType rule)
        {
            var dbItem = (await GetDbReferences(preRegisterId, rule)).FirstOrDefault();
            var defaultItem = GetReferenceSettingsInternal(
                        Constants.PatientReferenceRepository.GetPatientReferences().Where(x => x.Rule == rule)
                    ).FirstOrDefault();

            var merged = MergeReferences(dbItem, defaultItem);

            var status = new StatusDto<PatienReferenceRuleSettingsDto>() { Result = merged };

            if (merged == null)
            {
                status.Set(System.Net.HttpStatusCode.NoContent);
            }

            return status;
        }

        /// <summary>
        /// Adds run no checks beyond those of the base class.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<PatientReferenceRes> status, PatientReferenceReq dto)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// After the base logic, records the local time, the current user id and the session id on
        /// the entity.
        /// </summary>
        protected override void AddOtherProperty(YbHastaReferansAralik entity)
        {
            base.AddOtherProperty(entity);
            entity.IslemTarihi = DateTime.Now;
            entity.IslemYapan = _currentUserSvc.UserId;
            entity.OturumKodu = _currentUserSvc.Sid;
        }

        /// <summary>
        /// This is a soft delete: the row stays in the table with a deletion time, and GetQuery
        /// filters it out from then on.
        /// </summary>
        protected override void Delete(ref YbHastaReferansAralik entity)
        {
            entity.SilinmeTarihi = DateTime.Now;
            entity.Silindi = 1;
        }

        /// <summary>
        /// An expression, so EF can translate it inside queries. TransactionUser comes from a
        /// subquery on Kullanicilar keyed by IslemYapan.
        /// </summary>
        protected override Expression<Func<YbHastaReferansAralik, PatientReferenceRes>> ToDto()
        {
            return entity => new PatientReferenceRes
            {
                Id = entity.Id,
                RuleType = entity.KuralTipi,
                VitalDefType = entity.IzlemTanimId,
                PreRegisterId = entity.OnkayitId,
                Min = entity.Min,
                Max = entity.Max,
                Operator = entity.Operator,
                TransactionUserId = entity.IslemYapan,
                TransactionDate = entity.IslemTarihi,
                IsDeleted = entity.Silindi,
                DeletedDate = entity.SilinmeTarihi,
                PriorityType = entity.OncelikTuru,
                ScoreType = entity.SkorTuru,
                TransactionUser = _context.Kullanicilar.FirstOrDefault(x => x.Id == entity.IslemYapan).AdSoyad
            };
        }

        /// <summary>
        /// PreRegisterId and RuleType are always overwritten. The other fields keep their current
        /// value when the request value is null, so an update cannot clear them; a null Min on an
        /// entity with Min 5 leaves it at 5.
        /// </summary>
        protected override void ToEntity(ref YbHastaReferansAralik entity, PatientReferenceReq dto)
        {
            entity.OnkayitId = dto.PreRegisterId;
            entity.KuralTipi = dto.RuleType;
            entity.IzlemTanimId = dto.VitalDefType ?? entity.IzlemTanimId;
            entity.Min = dto.Min ?? entity.Min;
            entity.Max = dto.Max ?? entity.Max;
            entity.Operator = dto.Operator ?? entity.Operator;
            entity.OncelikTuru = dto.PriorityType ?? entity.OncelikTuru;
            entity.SkorTuru = dto.ScoreType ?? entity.SkorTuru;
        }

        /// <summary>
        /// Public base query for every read here; it excludes soft-deleted rows.
        /// </summary>
        public IQueryable<YbHastaReferansAralik> GetQuery()
        {
            return Table.Where(x => x.Silindi != 1);
        }

        /// <summary>
        /// A soft-deleted row counts as missing, so an Id that points to one goes to AddAsync.
        /// </summary>
        public async Task<StatusDto<PatientReferenceRes>> AddOrUpdateAsync(PatientReferenceReq request)
        {
            var entity = await GetQuery().FirstOrDefaultAsync(x => x.Id == request.Id);
            if (entity == null)
            {
                return await AddAsync(request);
            }
            else
            {
                return await UpdateAsync(request.Id, request);
            }
        }


        /// <summary>
        /// The four public overloads each pass exactly one of vitalDef or scoreType, which is what
        /// the match in GetReferenceValue needs.
        /// </summary>
        public async Task<PatientReferenceValueDto> GetVitalValue(int preRegisterId, VitalDefType vitalDef, RuleType rule)
        {
            return await GetReferenceValue(preRegisterId, rule, vitalDef: vitalDef);
        }

        public async Task<PatientReferenceValueDto> GetVitalValue(int preRegisterId, VitalDefType vitalDef, RuleType rule, PriorityType priorityType)
        {
            return await GetReferenceValue(preRegisterId, rule, vitalDef: vitalDef, priorityType: priorityType);
        }

        public async Task<PatientReferenceValueDto> GetScoreValue(int preRegisterId, ScoreType scoreType, RuleType rule)
        {
            return await GetReferenceValue(preRegisterId, rule, scoreType: scoreType);
        }

        public async Task<PatientReferenceValueDto> GetScoreValue(int preRegisterId, ScoreType scoreType, RuleType rule, PriorityType priorityType)
        {
            return await GetReferenceValue(preRegisterId, rule, scoreType: scoreType, priorityType: priorityType);
        }

        /// <summary>
        /// If vitalDef is null, rows match on SkorTuru equal to scoreType; if scoreType is null,
        /// rows match on IzlemTanimId equal to vitalDef. A null priorityType accepts any priority.
        /// There is no ordering, so when several rows match, any one of them may be returned.
        /// </summary>
        private async Task<PatientReferenceValueDto> GetReferenceValue(
     int preRegisterId,
     RuleType rule,
     VitalDefType? vitalDef = null,
     ScoreType? scoreType = null,
     PriorityType? priorityType = null)
        {
            var reference = await GetQuery()
                .Where(x =>
                    x.OnkayitId == preRegisterId &&
                    x.KuralTipi == rule &&
                    ((vitalDef == null && x.SkorTuru == scoreType) ||
                     (scoreType == null && x.IzlemTanimId == vitalDef)) &&
                    (priorityType == null || x.OncelikTuru == priorityType))
                .Select(ToDto())
                .FirstOrDefaultAsync();

            if (reference == null)
            {
                // The same filter is applied to the default list. The result is null when nothing
                // matches there either.
                return PatientReferenceRepository.GetPatientReferences().Find(x =>
                    x.Rule == rule &&
                        ((!vitalDef.HasValue && x.Score == scoreType) ||
                        (vitalDef.HasValue && x.VitalDef == vitalDef)) &&
                    (priorityType == null || x.PriorityType == priorityType));
            }

            // Converts the stored row into the same value type the default list uses, so callers
            // get one shape from either source.
            return PatientReferenceValueDto.FromResponse(reference);
        }
    }
}
