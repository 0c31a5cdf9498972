/*
 * Lists, creates and marks as applied job assignments tied to job rules, scoped to the caller's
 * institution. Reads join rules with assignments and keep rows addressed to the current user or to
 * everyone. GetUserTypePredicateAsync then narrows them by role, and GetQuery projects them with
 * the patient's name. CreateAsync copies its target from the rule, and ApplyAsync stamps ApplyTime
 * once, then rereads through the same filtered query.
 */
using System.Net;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

namespace Lanronix.SivitCare.Api.Services;

public class JobAssignSvc : BaseSvc, IJobAssignSvc
{
    private readonly IPhysicianSvc _physicianSvc;
    private readonly IUserSvc _userSvc;

    public JobAssignSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc,
        IUserSvc userSvc, IPhysicianSvc physicianSvc) : base(context, localizer, currentUserSvc)
    {
        _userSvc = userSvc;
        _physicianSvc = physicianSvc;
    }

    public async Task<StatusDto<IEnumerable<JobAssignRes>>> GetAllAsync(int departmentId)
    {
        StatusDto<IEnumerable<JobAssignRes>> status = new();

        // A rule with no BranchId matches every department: with departmentId 5, a null BranchId
        // gives 5 == 5 and passes, while BranchId 3 is dropped.
        var jobAssignQuery = _context.IcJobRules.Join(_context.IcJobAssign, jr => jr.Id, ja => ja.JobId, (jr, ja) => new { jr, ja })
            .Where(w => w.jr.InstitutionId == _currentUserSvc.InstutionId && w.jr.Active == 1 &&
                        (w.jr.BranchId ?? departmentId) == departmentId &&
                        (w.ja.AssignUserId == (int?)_currentUserSvc.UserId || w.ja.AssignType == JobAssignType.All))
            .Select(w => w.ja);

        //Rol Bazlı User Listesi Filtresi
        var predicate = await GetUserTypePredicateAsync();
        // The role predicate is added with AND on top of the user-or-All filter, so a row must
        // pass both; a null predicate leaves the query as it is.
        if (predicate is not null) jobAssignQuery = jobAssignQuery.Where(predicate);

        status.Result = await GetQuery(jobAssignQuery).AsNoTracking().ToListAsync();
        // An empty list is still returned as Result, with the status set to NoContent.
        if (!status.Result.Any()) status.Set(HttpStatusCode.NoContent);

        return status;
    }

    public async Task<StatusDto> CreateAsync(CreateJobAssignDto dto)
    {
        StatusDto status = new();

        IcJobRules? jobRule = await _context.IcJobRules.AsNoTracking()
            .FirstOrDefaultAsync(f => f.Id == dto.JobId && f.InstitutionId == _currentUserSvc.InstutionId);
        if (jobRule is null) return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", dto.JobId]);

        // The assign type, target user and description are copied from the rule into the
        // assignment row, which keeps its own copy of them.
        await _context.IcJobAssign.AddAsync(new IcJobAssign()
        {
            JobId = jobRule.Id,
            Description = jobRule.Description,
            RecordDate = DateTime.Now,
            VisitId = dto.PreRegisterId,
            AssignType = jobRule.AssignType,
            AssignUserId = jobRule.AssignUserId,
            StartDate = dto.StartDate,
            EndDate = dto.EndDate
        });
        await _context.SaveChangesAsync();

        return status;
    }

    public async Task<StatusDto<JobAssignRes>> ApplyAsync(ApplyJobAssignDto dto)
    {
        StatusDto<JobAssignRes> status = new();

        // Unlike GetAllAsync, this lookup checks only the institution and the addressee, not the
        // rule's Active flag or branch.
        var jobAssignQuery = _context.IcJobRules.Join(_context.IcJobAssign, jr => jr.Id, ja => ja.JobId, (jr, ja) => new { jr, ja })
            .Where(w => w.ja.Id == dto.JobAssignId && w.jr.InstitutionId == _currentUserSvc.InstutionId &&
                        (w.ja.AssignUserId == (int?)_currentUserSvc.UserId || w.ja.AssignType == JobAssignType.All))
            .Select(w => w.ja);

        var predicate = await GetUserTypePredicateAsync();
        if (predicate is not null) jobAssignQuery = jobAssignQuery.Where(predicate);

        // Loaded without AsNoTracking, so setting ApplyTime below is saved by SaveChangesAsync.
        IcJobAssign? jobAssign = await jobAssignQuery.FirstOrDefaultAsync();
        if (jobAssign is null) return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", dto.JobAssignId]);
        // ApplyTime works as a once-only flag: a second call on the same assignment returns
        // BadRequest and changes nothing.
        if (jobAssign.ApplyTime is not null) return status.Set(HttpStatusCode.BadRequest, _localizer["HasBeenAppliedBefore"]);

        jobAssign.ApplyTime = DateTime.Now;
        await _context.SaveChangesAsync();

        // Reruns the same filtered query through the projection so the response carries the stored
        // ApplyTime.
        status.Result = await GetQuery(jobAssignQuery).FirstOrDefaultAsync();

        return status;
    }

    /// <summary>
    /// Joins back to the rules for JobType and sorts by StartDate. FullName is a subquery from the
    /// visit to its identity record, built as name, space, surname, and is null when no visit row
    /// matches.
    /// </summary>
    private IQueryable<JobAssignRes> GetQuery(IQueryable<IcJobAssign> jobAssignQuery) => jobAssignQuery
        .Join(_context.IcJobRules, ja => ja.JobId, jr => jr.Id, (ja, jr) => new { ja, jr })
        .OrderBy(o => o.ja.StartDate)
        .Select(s => new JobAssignRes
        {
            Id = s.ja.Id,
            JobId = s.ja.JobId,
            JobType = s.jr.JobType,
            Description = s.ja.Description,
            FullName = _context.Onkayit.Where(o => o.Id == s.ja.VisitId)
                .Join(_context.KimlikBilgi, o => o.KimlikNo, k => k.Id, (o, k) => k.HastaAdi + " " + k.Soyadi)
                .FirstOrDefault(),
            StartDate = s.ja.StartDate,
            EndDate = s.ja.EndDate,
            ApplyTime = s.ja.ApplyTime
        });

    /// <summary>
    /// Returns null when there is no active user type or the type is neither doctor nor nurse, so
    /// callers then add no role filter.
    /// </summary>
    private async Task<System.Linq.Expressions.Expression<Func<IcJobAssign, bool>>?> GetUserTypePredicateAsync()
    {
        var activeUserType = await _userSvc.GetActiveUserType();
        if (activeUserType is not null)
        {
            switch (activeUserType.Value)
            {
                case DoctorAndNurseType.Doctor:

                    // Doctors are matched on the visit's Doktor column by physician id, found from
                    // user to citizen id to physician record; nurses below are matched on
                    // HemsireId by the user id directly.
                    StatusDto<UserDto> user = await _userSvc.GetUserByIdAsync(_currentUserSvc.UserId);
                    StatusDto<PhysicianDto> doctor = await _physicianSvc.GetByCitizenIdAsync(user.Result!.CitizenId);

                    return w => (w.AssignType == JobAssignType.Doctors) || (w.AssignType == JobAssignType.PatientDoctor &&
                                _context.Onkayit.Any(a => a.Id == w.VisitId && a.Doktor == (int?)doctor.Result!.Id));
                case DoctorAndNurseType.Nurse:
                    return w => (w.AssignType == JobAssignType.Nurses) || (w.AssignType == JobAssignType.PatientNurse &&
                                _context.Onkayit.Any(a => a.Id == w.VisitId && a.HemsireId == (int?)_currentUserSvc.UserId));
            }
        }

        return null;
    }
}
