/*
 * Manages job rule records for the current user's institution by plugging entity mapping, soft
 * delete and query filtering into a generic CRUD base class. Reads project rows through ToDto,
 * which also looks up each rule's branch name, and list reads mark the status NoContent when
 * nothing matches. On add, the institution is set and the rule is marked active. Delete clears the
 * Active flag instead of removing the row.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Model.Enums;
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
    public class JobRuleSvc : CrudSvc<IcJobRules, JobRuleRes, JobRuleReq>, IJobRuleSvc
    {
        public JobRuleSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc) : base(context, localizer, currentUserSvc)
        {
        }

        protected override DbSet<IcJobRules> Table => _context.IcJobRules;


        public async Task<StatusDto<IEnumerable<JobRuleRes>>> GetAllAsync()
        {
            StatusDto<IEnumerable<JobRuleRes>> status = new();

            status.Result = await GetQuery().Select(ToDto()).AsNoTracking().ToListAsync();

            // An empty result still leaves the empty list in Result; only the status code changes.
            if (!status.Result.Any())
                status.Set(System.Net.HttpStatusCode.NoContent);
            return status;
        }
        /// <summary>
        /// Repeats GetQuery's institution and active filter, then adds the trigger type and a
        /// branch match. A null BranchId coalesces to departmentId and always matches (a rule with
        /// no branch applies to every department), while BranchId 5 with departmentId 3 is
        /// excluded.
        /// </summary>
        public async Task<StatusDto<IEnumerable<JobRuleRes>>> GetAllAsync(Ef.Entities.Enums.IcJob.TriggerTimeType tTimeType, int departmentId)
        {
            var items = await _context.IcJobRules.Where(w => w.InstitutionId == _currentUserSvc.InstutionId && w.Active == 1
            && w.TriggerTimeType == tTimeType && (w.BranchId ?? departmentId) == departmentId).Select(ToDto()).AsNoTracking().ToListAsync();

            StatusDto<IEnumerable<JobRuleRes>> status = new() { Result = items };

            if (!status.Result.Any())
                status.Set(System.Net.HttpStatusCode.NoContent);
            return status;
        }

        /// <summary>
        /// The institution comes from the current user rather than the request, and Active is set
        /// to 1 so the new rule passes the reads' Active == 1 filter.
        /// </summary>
        protected override void AddOtherProperty(IcJobRules entity)
        {
            entity.InstitutionId = _currentUserSvc.InstutionId;
            entity.Active = 1;
            base.AddOtherProperty(entity);
        }

        /// <summary>
        /// Adding performs no extra validation, so every request passes this step.
        /// </summary>
        protected override Task AddValidAsync(StatusDto<JobRuleRes> status, JobRuleReq dto)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Soft delete: a rule with Active 0 drops out of both list reads but its row stays.
        /// </summary>
        protected override void Delete(ref IcJobRules entity)
        {
            entity.Active = 0;
        }

        /// <summary>
        /// Id, InstitutionId and Active are never copied from the request, so an update keeps the
        /// stored values.
        /// </summary>
        protected override void ToEntity(ref IcJobRules entity, JobRuleReq dto)
        {
            entity.Description = dto.Description;
            entity.AssignType = dto.AssignType;
            entity.AssignUserId = dto.AssignUserid;
            entity.BranchId = dto.BranchId;
            entity.Expression = dto.Expression;
            entity.JobType = dto.JobType;
            entity.EndTimeValue = dto.EndTimeValue;
            entity.StartTimeType = dto.StartTimeType;
            entity.StartTimeValue = dto.StartTimeValue;
            entity.TriggerTimeType = dto.TriggerTimeType;
            entity.EndTimeValueType = dto.EndTimeValueType;
            entity.StartTimeValueType = dto.StartTimeValueType;
        }

        /// <summary>
        /// Used inside Select on the IcJobRules queries; BranchName comes from a correlated lookup
        /// on ServisAlt and is null when BranchId is null or has no match.
        /// </summary>
        protected override Expression<Func<IcJobRules, JobRuleRes>> ToDto()
            => r => new JobRuleRes()
            {
                Description = r.Description,
                Id = r.Id,
                AssignType = r.AssignType,
                AssignUserid = r.AssignUserId,
                BranchId = r.BranchId,
                Expression = r.Expression,
                JobType = r.JobType,
                EndTimeValue = r.EndTimeValue,
                StartTimeType = r.StartTimeType,
                StartTimeValue = r.StartTimeValue,
                TriggerTimeType = r.TriggerTimeType,
                EndTimeValueType = r.EndTimeValueType,
                StartTimeValueType = r.StartTimeValueType,
                BranchName = _context.ServisAlt.Where(w => w.Id == r.BranchId).Select(s => s.ServisAdi).FirstOrDefault()
            };

        /// <summary>
        /// Any predicate is added with a second Where, so it is ANDed with the institution and
        /// active filter.
        /// </summary>
        IQueryable<IcJobRules> GetQuery(Expression<Func<IcJobRules, bool>> predicate = null)
        {
            var query = _context.IcJobRules.Where(w => w.InstitutionId == _currentUserSvc.InstutionId && w.Active == 1);

            if (predicate is not null)
                query = query.Where(predicate);

            return query;
        }


    }
}
