/*
 * Creates job assignments for a pre-registration record. It loads the rules that match the trigger
 * time type and the record's PolSerAlt, then drops any rule whose expression fails in the rule
 * engine. For each remaining rule it works out a start date and an optional end date before
 * handing the assignment to the job-assign service. Nothing is created if the record is missing or
 * the rule lookup fails or returns nothing.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Api.Utils.Helper;
using Lanronix.SivitCare.Ef;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services
{
    public class JobRuleAssignSvc : IJobRuleAssignSvc
    {
        private readonly SivitCareContext _context;
        private readonly IJobAssignSvc _jobAssignSvc;
        private readonly IJobRuleSvc _jobRuleSvc;

        public JobRuleAssignSvc(IJobRuleSvc jobRuleSvc, IJobAssignSvc jobAssignSvc, SivitCareContext context)
        {
            _jobRuleSvc = jobRuleSvc;
            _jobAssignSvc = jobAssignSvc;
            _context = context;
        }

        public async Task CreateAsync(CreateRuleAssignDto dto)
        {
            var app = await _context.Onkayit.Where(w => w.Id == dto.PreRegisterId).Select(s => new { s.DosyaAcmaTarihi, s.PolSerAlt }).FirstOrDefaultAsync();
            if (app != null)
            {
                var rulesRes = await _jobRuleSvc.GetAllAsync(dto.TriggerTimeType, app.PolSerAlt);
                if (rulesRes.IsSuccess && rulesRes.Result.Any())
                {
                    var rules = rulesRes.Result.ToList();
                    // Workflow names take the form "{JobType}_{Id}", so the rule id can be
                    // recovered from the last underscore segment after evaluation. Rules with
                    // blank expressions are never sent to the engine and are therefore kept.
                    var workflows = rules.Where(w => !string.IsNullOrWhiteSpace(w.Expression)).Select(s => new KeyValuePair<string, string>($"{s.JobType}_{s.Id}", s.Expression)).ToList();

                    if (workflows.Any())
                    {
                        var ruleResult = await RuleEngineHelper.Run(workflows, dto.Data);

                        foreach (var resultRule in ruleResult)
                        {
                            // Rules that fail are removed by the id parsed from their name; for
                            // example, "X_42" removes the rule with Id 42.
                            if (!resultRule.IsSuccess)
                                rules.Remove(rules.FirstOrDefault(w => w.Id == Convert.ToInt32(resultRule.Rule.RuleName.Split('_').Last())));
                        }
                    }

                    foreach (var rule in rules)
                    {
                        // If the record has no file opening date, the current time is used
                        // instead.
                        var startDate = CalcStartDate(rule, dto.ProcessDate, app.DosyaAcmaTarihi ?? DateTime.Now);
                        // An end date is set only when EndTimeValueType is present. A null
                        // EndTimeValue counts as 0, which makes the end date equal to the start
                        // date.
                        await _jobAssignSvc.CreateAsync(new()
                        {
                            PreRegisterId = dto.PreRegisterId,
                            JobId = rule.Id,
                            StartDate = startDate,
                            EndDate = rule.EndTimeValueType != null ? AddTimeTypeValue(startDate, rule.EndTimeValueType.Value, rule.EndTimeValue ?? 0) : null
                        });
                    }

                }
            }

        }

        private static DateTime CalcStartDate(JobRuleReq rule, DateTime processDate, DateTime fileDate)
        {
            // A null StartTimeType defaults to DiagnosisConfirmDate, which falls into the default
            // arm and resolves to DateTime.Now.
            var date = (rule.StartTimeType ?? JobStartTimeType.DiagnosisConfirmDate) switch
            {
                JobStartTimeType.FileDate => fileDate,
                JobStartTimeType.ProcessDate => processDate,
                _ => DateTime.Now
            };
            // The offset is applied only when both the value and its unit are set.
            return rule.StartTimeValue != null && rule.StartTimeValueType != null ? AddTimeTypeValue(date, rule.StartTimeValueType.Value, rule.StartTimeValue.Value) : date;
        }

        private static DateTime AddTimeTypeValue(DateTime date, TimeType type, int value)
        {
            // A zero value, or an unmatched unit, leaves the date unchanged. Negative values shift
            // the date backward; for example, Day with -2 gives two days earlier.
            if (value == default)
                return date;
            return type switch
            {
                TimeType.Minute => date.AddMinutes(value),
                TimeType.Hour => date.AddHours(value),
                TimeType.Day => date.AddDays(value),
                _ => date
            };
        }

    }
}
