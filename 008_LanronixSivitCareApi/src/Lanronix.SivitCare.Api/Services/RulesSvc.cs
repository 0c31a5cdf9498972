/*
 * Turns each new vital reading into alert events, and stores per-protocol warning rule settings.
 * Valid keeps the reading and its definition in two instance fields and skips all checks when an
 * active event already exists for that protocol and definition. Otherwise it picks threshold
 * checks by the definition's Kod. Each check compares the current value with the patient's
 * reference limits and, when the value is in range, forecasts the last 12 hours of readings and
 * alerts on predicted crossings. Composite checks (sepsis, cardiac shock, septic shock) combine
 * forecasts of several vitals against fixed limits, and every alert goes through AddEvent to the
 * history event service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Services.Base;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model.Dto;
using LanroNix.Utils.Converter;
using Lanronix.Regression;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Lanronix.SivitCare.Api.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Services
{
    /// <summary>
    /// The private rule methods read _vital and _definition rather than taking parameters, so they
    /// only give meaningful results after Valid has set both fields for the reading being checked.
    /// </summary>
    public class RulesSvc : BaseSvc, IRulesSvc
    {
        private readonly IHistoryEventSvc _historyEventSvc;
        private readonly IPatientReferenceSvc _patientReferenceSvc;
        /// <summary>
        /// Set by Valid, either from the caller or loaded by the reading's IzlemTanimId; Predict,
        /// AddEvent and CheckActiveEvent all use its Id, and the dispatch uses its Kod.
        /// </summary>
        private YbIzlemTanim _definition;
        /// <summary>
        /// The reading being validated; its ProtokolNo, OnkayitId and Deger feed every rule check
        /// and every event written.
        /// </summary>
        private YbIzlemGecmis _vital;

        public RulesSvc(SivitCareContext context, IStringLocalizer<SivitCareRes> localizer, ICurrentUserSvc currentUserSvc,
            IHistoryEventSvc historyEventSvc, IPatientReferenceSvc patientReferenceSvc) : base(context, localizer, currentUserSvc)
        {
            _historyEventSvc = historyEventSvc;
            _patientReferenceSvc = patientReferenceSvc;
        }


        /// <summary>
        /// Returns one RuleDto per RuleType value for an inpatient protocol, filled from stored
        /// IcWarningRule rows where they exist. Returns NotFound when no Onkayit row with YatPol
        /// "Y" has that protocol number.
        /// </summary>
        public async Task<StatusDto<IEnumerable<RuleDto>>> GetAllRulesAsync(int protocolNo)
        {
            var status = new StatusDto<IEnumerable<RuleDto>>();

            var isExistPatient = await _context.Onkayit.AnyAsync(a => a.YatPol == "Y" && a.YprotokolNo == protocolNo);
            if (!isExistPatient)
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "protocolNo"]);

            // The enum drives the result, so rule types that were never configured still appear;
            // stored rows are loaded into memory first, so the join below runs in LINQ to Objects.
            var items = Enum.GetValues(typeof(RuleType)).Cast<RuleType>().ToList();
            var list = await (from p in _context.IcWarningRule
                              where p.ProtokolNo == protocolNo
                              select new { p.Aktif, p.Kural, p.Id, p.KuralTipi }).ToListAsync();

            // Left outer join: a type with no stored row gets Id 0, Active true and a null Rule,
            // and a type with two stored rows appears twice. Example: if the enum had five values
            // and one stored inactive row, the result has five items, one with Active false and
            // its Id, and four defaults.
            status.Result = (from r in items
                             join w in list
                                          on r equals w.KuralTipi
                                          into wr
                             from g in wr.DefaultIfEmpty()
                             select new RuleDto
                             {
                                 // Aktif is an int where 1 means active; an absent row defaults to
                                 // 1, so unconfigured rules are reported as active.
                                 Id = g?.Id ?? 0,
                                 Active = (g?.Aktif ?? 1) == 1,
                                 RuleType = r,
                                 RuleTypeName = _localizer[r.ToString()],
                                 Rule = g?.Kural,
                             }).ToList();

            return status;
        }

        /// <summary>
        /// Creates or updates the IcWarningRule for the protocol and rule type and returns its
        /// saved state; returns NotFound when the protocol has no inpatient Onkayit row.
        /// </summary>
        public async Task<StatusDto<RuleDto>> SetRuleAsync(RuleUpdateReq req)
        {
            var status = new StatusDto<RuleDto>();

            var isExistPatient = await _context.Onkayit.AnyAsync(a => a.YatPol == "Y" && a.YprotokolNo == req.ProtocolNo);
            if (!isExistPatient)
                return status.Set(HttpStatusCode.NotFound, _localizer["NotFoundDatabase", "ProtocolNo"]);

            // Only the first matching row is updated. A new entity is added to the context only
            // when none exists, and both paths share the assignments below.
            var items = await (from p in _context.IcWarningRule
                               where p.ProtokolNo == req.ProtocolNo && p.KuralTipi == req.RuleType
                               select p).FirstOrDefaultAsync();

            if (items == null)
            {
                items = new IcWarningRule
                {
                    KuralTipi = req.RuleType,
                    ProtokolNo = req.ProtocolNo,
                };
                await _context.IcWarningRule.AddAsync(items);
            }

            // The bool is mapped to the 1/0 int convention that GetAllRulesAsync reads back.
            items.Aktif = req.Active ? 1 : 0;
            items.Kural = req.Rule;
            await _context.SaveChangesAsync();

            // Built after SaveChangesAsync, so the returned Id includes any key assigned when a
            // new row is saved.
            status.Result = new RuleDto
            {
                Active = items.Aktif == 1,
                Id = items.Id,
                Rule = items.Kural,
                RuleType = items.KuralTipi,
            };
            return status;
        }

        /// <summary>
        /// Runs rule evaluation for one reading. A null definition is loaded by the reading's
        /// IzlemTanimId, and nothing runs when either is missing or CheckActiveEvent finds an
        /// active event. Temp, Resp and Hr also run ValidSepsis, and AbpS, Resp and Hr also run
        /// ValidCardiac. The active-event check is made only once, before any check runs, so one
        /// reading can add several events.
        /// </summary>
        public async Task Valid(YbIzlemGecmis vital, YbIzlemTanim definition)
        {
            _vital = vital;
            _definition = definition ?? await _context.YbIzlemTanim.FirstOrDefaultAsync(a => a.Id == vital.IzlemTanimId);
            if (_vital == null || _definition == null)
                return;
            // An active event of any rule type on this definition suppresses every check below,
            // composite ones included.
            if (CheckActiveEvent())
                return;

            if (_definition.Kod == VitalDefType.Temp)
            {
                await ValidTemps();
                await ValidSepsis();
            }
            // Both blood pressure codes share ValidTension, which picks its limits by Kod; only
            // the systolic code also feeds the cardiac shock check.
            if (_definition.Kod is VitalDefType.AbpD or VitalDefType.AbpS)
            {
                await ValidTension();
                if (_definition.Kod == VitalDefType.AbpS)
                    await ValidCardiac();
            }
            if (_definition.Kod == VitalDefType.Bd)
                await ValidAcidosisAndAlkalosis();
            if (_definition.Kod == VitalDefType.Spo2)
                await ValidHypoxia();
            if (_definition.Kod == VitalDefType.Petco2)
                await ValidHypercapnia();
            if (_definition.Kod == VitalDefType.Resp)
            {
                await ValidVentilation();
                await ValidSepsis();
                await ValidCardiac();
            }
            if (_definition.Kod == VitalDefType.Hr)
            {
                await ValidHeartRate();
                await ValidSepsis();
                await ValidCardiac();
            }
            if (_definition.Kod == VitalDefType.Glucose)
                await ValidGlycemia();
            if (_definition.Kod == VitalDefType.Wbc)
                await ValidWbc();
            if (_definition.Kod is VitalDefType.Map or VitalDefType.SofaScore)
                await ValidSeptic();
            if (_definition.Kod == VitalDefType.Vt)
                ValidVt();
            if (_definition.Kod == VitalDefType.Frequency)
                ValidFrequency();
            if (_definition.Kod == VitalDefType.Peak)
                ValidPeak();
        }

        /// <summary>
        /// Forecasts a vital for the current protocol from its inpatient readings of the last 12
        /// hours. definitionId defaults to the current definition; the composite checks pass other
        /// ids to forecast other vitals of the same protocol.
        /// </summary>
        private List<double> Predict(int? definitionId = null)
        {
            definitionId ??= _definition.Id;
            var time = DateTime.Now.AddHours(-12);
            // Rows are materialized with ToList before grouping, so bucketing and parsing run in
            // memory. Deger is text: commas become dots and the invariant culture is used, so
            // "36,6" and "36.6" both give 36.6, and a null Deger converts to 0. Each bucket
            // contributes the average of its readings, in bucket time order.
            var list =
                     _context.YbIzlemGecmis
                     .Where(w => w.Zaman > time && w.ProtokolNo == _vital.ProtokolNo && w.YatPol == "Y" && w.IzlemTanimId == definitionId).Select(s => new
                     {
                         s.Deger,
                         s.Zaman
                     }).ToList()
                     .GroupBy(x =>
                     {
                         // Groups readings into 5-minute buckets; a null Zaman falls into the
                         // current time's bucket. Example: 10:37:42.250 loses 37 % 5 = 2 minutes
                         // to give 10:35:42.250, then loses 250 ms and 42 s, giving the key 10:35.
                         var date = x.Zaman ?? DateTime.Now;
                         date = date.AddMinutes(-(date.Minute % 5));
                         date = date.AddMilliseconds(-date.Millisecond - 1000 * date.Second);
                         return date.Date + new TimeSpan(date.Hour, date.Minute, 0);
                     })
                     .Select(g => new
                     {
                         TimeStamp = g.Key,
                         Value = g.Average(s => Convert.ToDouble(s.Deger?.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture))
                     }).OrderBy(o => o.TimeStamp)
                     .Select(s => s.Value).ToList();
            // The second argument is the series length plus 24. An empty returned list raises no
            // predicted alert in any caller.
            return LinearForecaster.Predict(list, list.Count + 24);
        }

        /// <summary>
        /// Writes an alert for the current reading and definition. The localized rule type name is
        /// wrapped in the "MayBeSeenInThePatient" text for forecasts or the "ObservedInThePatient"
        /// text for current values; predict changes only the text, and priority carries the
        /// severity. The service call is waited on synchronously, which lets the non-async
        /// prediction methods call it.
        /// </summary>
        private void AddEvent(string value, PriorityType priority, RuleType ruleType, bool predict)
        {
            var msg = _localizer[ruleType.ToString()];
            msg = predict ? _localizer["MayBeSeenInThePatient", msg] :
                            _localizer["ObservedInThePatient", msg];
            _historyEventSvc.AddAsync(new IcHistoryEvent
            {
                Date = DateTime.Now,
                Description = msg,
                Value = value,
                YatPol = "Y",
                ProtocolNo = _vital.ProtokolNo,
                VitalDefinitionId = _definition.Id,
                PriorityType = priority,
                Aktif = 1,
                KuralTipi = ruleType
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// True when any active inpatient event exists for this protocol and definition. The rule
        /// type is not compared.
        /// </summary>
        private bool CheckActiveEvent() => _context.IcHistoryEvent.Any(a => a.ProtocolNo == _vital.ProtokolNo && a.YatPol == "Y" && a.Aktif == 1 && a.VitalDefinitionId == _definition.Id);

        /// <summary>
        /// A current WBC above the leukocytosis limit or below the leukopenia limit adds a Black
        /// observed event; only an in-range value goes on to the forecast.
        /// </summary>
        private async Task ValidWbc()
        {
            var LeukocytosisDefault = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Wbc, RuleType.Leukocytosis);
            var LeukopeniaDefault = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Wbc, RuleType.Leukopenia);
            var wbc = _vital.Deger.ToDoubleInvariant();
            if (wbc > LeukocytosisDefault.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Leukocytosis, false);
            }
            else if (wbc < LeukopeniaDefault.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Leukopenia, false);
            }
            else
            {
                PredictWbc(LeukocytosisDefault, LeukopeniaDefault);
            }
        }

        /// <summary>
        /// The two forecast tests are independent, so a series crossing both limits adds both
        /// Orange events; the reported value is the current reading, not the forecast point.
        /// </summary>
        private void PredictWbc(PatientReferenceValueDto leukocytosis, PatientReferenceValueDto leukopenia)
        {
            var values = Predict();

            if (values.Any(a => a > leukocytosis.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Leukocytosis, true);
            }

            if (values.Any(a => a < leukopenia.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Leukopenia, true);
            }

        }

        /// <summary>
        /// Same pattern for glucose: below the hypoglycaemia limit or above the hyperglycaemia
        /// limit gives a Black event, otherwise the forecast decides.
        /// </summary>
        private async Task ValidGlycemia()
        {
            var Hypoglycemia = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Glucose, RuleType.Hypoglycaemia);
            var Hyperglycemia = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Glucose, RuleType.Hyperglycaemia);
            var ekg = _vital.Deger.ToDoubleInvariant();
            if (ekg < Hypoglycemia.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Hypoglycaemia, false);
            }
            else if (ekg > Hyperglycemia.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Hyperglycaemia, false);
            }
            else
            {
                PredictGlycemia(Hypoglycemia, Hyperglycemia);
            }
        }

        /// <summary>
        /// Both limits are tested on the forecast, so one reading can add two Orange events.
        /// </summary>
        private void PredictGlycemia(PatientReferenceValueDto hypoglycemia, PatientReferenceValueDto hyperglycemia)
        {
            var values = Predict();
            if (values.Any(a => a < hypoglycemia.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Hypoglycaemia, true);
            }
            if (values.Any(a => a > hyperglycemia.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Hyperglycaemia, true);
            }
        }

        /// <summary>
        /// A heart rate over the tachycardia limit or under the bradycardia limit gives a Black
        /// event; an in-range value is forecast.
        /// </summary>
        private async Task ValidHeartRate()
        {
            var Tachycardia = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Hr, RuleType.Tachycardia);
            var Bradycardia = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Hr, RuleType.Bradycardia);
            var hr = _vital.Deger.ToDoubleInvariant();
            if (hr > Tachycardia.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Tachycardia, false);
            }
            else if (hr < Bradycardia.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Bradycardia, false);
            }
            else
            {
                PredictHeartRate(Tachycardia, Bradycardia);
            }
        }

        /// <summary>
        /// As with WBC and glucose, both predicted crossings can be reported for the same series.
        /// </summary>
        private void PredictHeartRate(PatientReferenceValueDto tachycardia, PatientReferenceValueDto bradycardia)
        {
            var values = Predict();
            if (values.Any(a => a > tachycardia.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Tachycardia, true);
            }
            if (values.Any(a => a < bradycardia.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Bradycardia, true);
            }
        }

        /// <summary>
        /// Respiration under the low breathing limit or over the high breathing limit gives a Black
        /// event; otherwise the forecast is checked.
        /// </summary>
        private async Task ValidVentilation()
        {
            var LowBreathing = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Resp, RuleType.BreathingLow);
            var HighBreathing = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Resp, RuleType.BreathingHigh);
            var vent = _vital.Deger.ToDoubleInvariant();
            if (vent < LowBreathing.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.BreathingLow, false);
            }
            else if (vent > HighBreathing.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.BreathingHigh, false);
            }
            else
            {
                PredictVentilation(LowBreathing, HighBreathing);
            }
        }

        /// <summary>
        /// Either or both Orange breathing events may be added.
        /// </summary>
        private void PredictVentilation(PatientReferenceValueDto lowBreathing, PatientReferenceValueDto highBreathing)
        {
            var values = Predict();
            if (values.Any(a => a < lowBreathing.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.BreathingLow, true);
            }
            if (values.Any(a => a > highBreathing.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.BreathingHigh, true);
            }
        }

        /// <summary>
        /// SpO2 has only a lower limit. A value below it gives a Black event and stops; otherwise
        /// any forecast point below it adds an Orange event.
        /// </summary>
        private async Task ValidHypoxia()
        {
            var Hypoxia = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Spo2, RuleType.Hypoxia);
            var spo2 = _vital.Deger.ToDoubleInvariant();
            if (spo2 < Hypoxia.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Hypoxia, false);
                return;
            }
            PredictHypoxia(Hypoxia);
        }

        private void PredictHypoxia(PatientReferenceValueDto hypoxia)
        {
            var values = Predict();
            if (values.Any(a => a < hypoxia.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Hypoxia, true);
            }
        }

        /// <summary>
        /// PETCO2 has only an upper limit and follows the same two-step pattern as SpO2.
        /// </summary>
        private async Task ValidHypercapnia()
        {
            var Hypercapnia = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Petco2, RuleType.Hypercapnia);
            var petco2 = _vital.Deger.ToDoubleInvariant();
            if (petco2 > Hypercapnia.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Hypercapnia, false);
                return;
            }
            PredictHypercapnia(Hypercapnia);
        }

        private void PredictHypercapnia(PatientReferenceValueDto Hypercapnia)
        {
            var values = Predict();
            if (values.Any(a => a > Hypercapnia.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Hypercapnia, true);
            }
        }

        /// <summary>
        /// Base deficit below the acidosis limit or above the alkalosis limit gives a Black event.
        /// The return after acidosis has the same effect as the else chain.
        /// </summary>
        private async Task ValidAcidosisAndAlkalosis()
        {
            var Acidosis = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Bd, RuleType.Acidosis);
            var Alkalosis = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Bd, RuleType.Alkalosis);
            var bd = _vital.Deger.ToDoubleInvariant();
            if (bd < Acidosis.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Acidosis, false);
                return;
            }
            else if (bd > Alkalosis.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Black, RuleType.Alkalosis, false);
            }
            else
            {
                PredicateAcidosisAndAlkolosis(Acidosis, Alkalosis);
            }
        }

        /// <summary>
        /// A predicted acidosis returns before alkalosis is tested, so at most one Orange event is
        /// added, unlike the WBC or glucose forecasts.
        /// </summary>
        private void PredicateAcidosisAndAlkolosis(PatientReferenceValueDto acidosis, PatientReferenceValueDto alkalosis)
        {
            var values = Predict();

            if (values.Any(a => a < acidosis.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Acidosis, true);
                return;
            }
            if (values.Any(a => a > alkalosis.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Orange, RuleType.Alkalosis, true);
            }
        }
        /// <summary>
        /// All four limits are fetched, but only the pair for the current Kod is compared. The
        /// value is parsed as an integer, and out-of-range readings give Red rather than Black
        /// events. Example: Kod AbpS with value 185 and an AbpS hypertension limit of 180 gives
        /// HyperTension, whatever the AbpD limits are.
        /// </summary>
        private async Task ValidTension()
        {
            var AbpsHyperTension = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.AbpS, RuleType.HyperTension);
            var AbpdHyperTension = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.AbpD, RuleType.HyperTension);
            var AbpsHypoTension = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.AbpS, RuleType.HypoTension);
            var AbpdHypoTension = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.AbpD, RuleType.HypoTension);
            var tension = _vital.Deger.ToInt32Invariant();
            if ((_definition.Kod == VitalDefType.AbpS && tension > AbpsHyperTension.Value) ||
                (_definition.Kod == VitalDefType.AbpD && tension > AbpdHyperTension.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Red, RuleType.HyperTension, false);
            }
            else if ((_definition.Kod == VitalDefType.AbpS && tension < AbpsHypoTension.Value) ||
                    (_definition.Kod == VitalDefType.AbpD && tension < AbpdHypoTension.Value))
            {
                AddEvent(_vital.Deger, PriorityType.Red, RuleType.HypoTension, false);
            }
            else
            {
                PredictTension(AbpsHyperTension, AbpdHyperTension, AbpsHypoTension, AbpdHypoTension);
            }
        }

        /// <summary>
        /// For each Kod, a predicted hypertension returns before hypotension is tested, so at most
        /// one Orange event is added; any other Kod adds nothing.
        /// </summary>
        private void PredictTension(PatientReferenceValueDto abpsHyperTension, PatientReferenceValueDto abpdHyperTension,
            PatientReferenceValueDto abpsHypoTension, PatientReferenceValueDto abpdHypoTension)
        {
            var values = Predict();
            switch (_definition.Kod)
            {
                case VitalDefType.AbpS:
                    if (values.Any(a => a > abpsHyperTension.Value))
                    {
                        AddEvent(_vital.Deger, PriorityType.Orange, RuleType.HyperTension, true);
                        return;
                    }
                    if (values.Any(a => a < abpsHypoTension.Value))
                    {
                        AddEvent(_vital.Deger, PriorityType.Orange, RuleType.HypoTension, true);
                    }
                    break;
                case VitalDefType.AbpD:
                    if (values.Any(a => a > abpdHyperTension.Value))
                    {
                        AddEvent(_vital.Deger, PriorityType.Orange, RuleType.HyperTension, true);
                        return;
                    }
                    if (values.Any(a => a < abpdHypoTension.Value))
                    {
                        AddEvent(_vital.Deger, PriorityType.Orange, RuleType.HypoTension, true);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Temperature outside the hypothermia or hyperthermia limit gives a Red event; only an
        /// in-range value is forecast.
        /// </summary>
        private async Task ValidTemps()
        {
            var Hypothermia = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Temp, RuleType.Hypothermia);
            var Hyperthermia = await _patientReferenceSvc.GetVitalValue(_vital.OnkayitId, VitalDefType.Temp, RuleType.Hyperthermia);
            var temp = _vital.Deger.ToDoubleInvariant();
            if (temp < Hypothermia.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Red, RuleType.Hypothermia, false);
                return;
            }

            else if (temp > Hyperthermia.Value)
            {
                AddEvent(_vital.Deger, PriorityType.Red, RuleType.Hyperthermia, false);
                return;
            }
            else
            {
                PredictTemp(Hypothermia, Hyperthermia);
            }

        }

        /// <summary>
        /// Reports the first forecast point past a limit, rounded to one decimal, rather than the
        /// current reading; hyperthermia is checked first and returns. FirstOrDefault yields 0 when
        /// nothing crosses, so only a positive match counts. Example: a forecast of 37.2, 38.46
        /// with a limit of 38 reports Hyperthermia with 38.5.
        /// </summary>
        private void PredictTemp(PatientReferenceValueDto Hypothermia, PatientReferenceValueDto Hyperthermia)
        {
            var values = Predict();
            var Hy = values.FirstOrDefault(f => f > Hyperthermia.Value);

            if (Hy > 0)
            {
                AddEvent(Math.Round(Hy, 1).ConvertTo<string>(), PriorityType.Orange, RuleType.Hyperthermia, true);
                return;
            }


            var Hypo = values.FirstOrDefault(f => f < Hypothermia.Value);
            if (Hypo > 0)
            {
                AddEvent(Math.Round(Hypo, 1).ConvertTo<string>(), PriorityType.Orange, RuleType.Hypothermia, true);
            }

        }

        /// <summary>
        /// Runs the sepsis forecast only when the protocol has at least one inpatient reading each
        /// for temperature, heart rate and respiration; those values are only tested for null.
        /// </summary>
        private async Task ValidSepsis()
        {
            var tempLast = await GetLastVitalValueAsync(_vital.ProtokolNo, VitalDefType.Temp);
            var hrLast = await GetLastVitalValueAsync(_vital.ProtokolNo, VitalDefType.Hr);
            var respLast = await GetLastVitalValueAsync(_vital.ProtokolNo, VitalDefType.Resp);

            if (tempLast == null || hrLast == null || respLast == null)
                return;

            await PredictSepsisAsync();
        }

        /// <summary>
        /// A positive sepsis forecast adds a Black SepsisPts event with an empty value, then
        /// evaluates septic shock with sepsis already established.
        /// </summary>
        private async Task PredictSepsisAsync()
        {
            var isSepsis = await IsSepsis();

            if (isSepsis)
            {
                AddEvent("", PriorityType.Black, RuleType.SepsisPts, true);
                await PredictSepticAsync(true);
            }
        }

        /// <summary>
        /// Resolves definition ids for the caller's institution; any id of 0 means no definition,
        /// and the method returns false. Each vital of the current protocol is forecast against
        /// fixed limits: temperature above 38 or below 36, heart rate above 90, respiration above
        /// 20. All three must cross somewhere in their own forecasts, not necessarily at the same
        /// point.
        /// </summary>
        private async Task<bool> IsSepsis()
        {
            var tempId = await GetVitalId(VitalDefType.Temp);
            var hrId = await GetVitalId(VitalDefType.Hr);
            var respId = await GetVitalId(VitalDefType.Resp);

            if (tempId == 0 || hrId == 0 || respId == 0)
                return false;


            var tempVals = Predict(tempId);
            var hrVals = Predict(hrId);
            var respVals = Predict(respId);

            var predictTemp = tempVals.Any(a => a > 38 || a < 36);
            var predictHr = hrVals.Any(a => a > 90);
            var predictResp = respVals.Any(a => a > 20);

            return predictTemp && predictHr && predictResp;
        }

        /// <summary>
        /// Cardiac shock is decided from forecasts only; the current reading is not compared with
        /// any limit.
        /// </summary>
        private async Task ValidCardiac()
        {
            await PredictCardiac();
        }

        /// <summary>
        /// Needs definitions for heart rate, respiration and systolic pressure. Adds a Black
        /// CardiacShockPts event only when heart rate reaches 60 or lower or 100 or higher,
        /// respiration 10 or lower or above 20, and systolic pressure 90 or lower, each somewhere
        /// in its own forecast.
        /// </summary>
        private async Task PredictCardiac()
        {
            var hrId = await GetVitalId(VitalDefType.Hr);
            var respId = await GetVitalId(VitalDefType.Resp);
            var abpSId = await GetVitalId(VitalDefType.AbpS);

            if (hrId == 0 || respId == 0 || abpSId == 0)
                return;


            var hrVals = Predict(hrId);
            var respVals = Predict(respId);
            var abpSVals = Predict(abpSId);

            var predictHr = hrVals.Any(a => a <= 60 || a >= 100);
            var predictResp = respVals.Any(a => a <= 10 || a > 20);
            var predictAbpS = abpSVals.Any(a => a <= 90);

            if (predictHr && predictResp && predictAbpS)
            {
                AddEvent("", PriorityType.Black, RuleType.CardiacShockPts, true);
            }

        }

        /// <summary>
        /// Entered for MAP and SOFA readings. Recomputes the sepsis forecast and continues only
        /// when it holds, without adding a SepsisPts event itself.
        /// </summary>
        private async Task ValidSeptic()
        {
            var isSepsis = await IsSepsis();
            await PredictSepticAsync(isSepsis);
        }

        /// <summary>
        /// With sepsis given, adds a Black SepticSockPts event when some MAP forecast point is 65
        /// or more and some SOFA forecast point is above 2. A MAP or SOFA definition id of 0 ends
        /// the check.
        /// </summary>
        private async Task PredictSepticAsync(bool isSepsis)
        {
            if (!isSepsis)
                return;
            var mapId = await GetVitalId(VitalDefType.Map);
            var sofaId = await GetVitalId(VitalDefType.SofaScore);

            if (mapId == 0 || sofaId == 0)
                return;

            var mapVals = Predict(mapId);
            var sofaVals = Predict(sofaId);

            var predictMap = mapVals.Any(a => a >= 65);
            var predictSofa = sofaVals.Any(a => a > 2);

            if (predictMap && predictSofa)
            {
                AddEvent("", PriorityType.Black, RuleType.SepticSockPts, true);
            }
        }

        /// <summary>
        /// Tidal volume uses fixed limits instead of patient references, and only the forecast,
        /// never the current value.
        /// </summary>
        private void ValidVt()
        {
            PredictVt();
        }

        /// <summary>
        /// A forecast point below 450 adds LowTital and returns; otherwise a point above 600 adds
        /// HighTital. The first crossing point is reported, rounded to two decimals, and a match of
        /// 0 or less is ignored because FirstOrDefault returns 0 for no match.
        /// </summary>
        private void PredictVt()
        {
            var values = Predict();
            var Litter = values.FirstOrDefault(f => f < 450);
            if (Litter > 0)
            {
                AddEvent(Math.Round(Litter, 2).ConvertTo<string>(), PriorityType.Orange, RuleType.LowTital, true);
                return;
            }


            var High = values.FirstOrDefault(f => f > 600);
            if (High > 0)
            {
                AddEvent(Math.Round(High, 2).ConvertTo<string>(), PriorityType.Orange, RuleType.HighTital, true);
            }
        }
        /// <summary>
        /// Follows the same forecast-only pattern as tidal volume.
        /// </summary>
        private void ValidFrequency()
        {
            PredictFrequency();
        }
        /// <summary>
        /// Low below 10 takes precedence over high above 16. Example: a forecast of 12, 17.256
        /// reports HighFrequency with 17.26.
        /// </summary>
        private void PredictFrequency()
        {
            var values = Predict();
            var Litter = values.FirstOrDefault(f => f < 10);
            if (Litter > 0)
            {
                AddEvent(Math.Round(Litter, 2).ConvertTo<string>(), PriorityType.Orange, RuleType.LowFrequency, true);
                return;
            }


            var High = values.FirstOrDefault(f => f > 16);
            if (High > 0)
            {
                AddEvent(Math.Round(High, 2).ConvertTo<string>(), PriorityType.Orange, RuleType.HighFrequency, true);
            }
        }
        /// <summary>
        /// Forecast-only check with a single upper limit.
        /// </summary>
        private void ValidPeak()
        {
            PredictPeak();
        }
        /// <summary>
        /// The first forecast point above 45 adds a HighPeak event with the unrounded value.
        /// </summary>
        private void PredictPeak()
        {
            var values = Predict();
            var peak = values.FirstOrDefault(f => f > 45);
            if (peak > 0)
            {
                AddEvent(peak.ConvertTo<string>(), PriorityType.Orange, RuleType.HighPeak, true);
            }
        }

        /// <summary>
        /// Returns the id of the first definition with this Kod for the current user's institution,
        /// or 0 when there is none. A null SabitKurumId is treated as 1, so such definitions match
        /// only when InstutionId is 1.
        /// </summary>
        private async Task<int> GetVitalId(VitalDefType code)
        {
            return await (from p in _context.YbIzlemTanim
                          where p.Kod == code
           && (p.SabitKurumId ?? 1) == _currentUserSvc.InstutionId
                          select p.Id).FirstOrDefaultAsync();
        }


        /// <summary>
        /// Returns the Deger of the newest inpatient reading of this kind for the protocol, or null
        /// when there is none; unlike GetVitalId, it does not filter by institution.
        /// </summary>
        private async Task<string> GetLastVitalValueAsync(decimal prtNo, VitalDefType typ)
        {
            return await (from s in _context.YbIzlemGecmis
                          join p in _context.YbIzlemTanim on s.IzlemTanimId equals p.Id
                          where p.Kod == typ
                          && s.YatPol == "Y"
                          && s.ProtokolNo == prtNo
                          orderby s.Zaman descending
                          select s.Deger).FirstOrDefaultAsync();
        }
    }

}
