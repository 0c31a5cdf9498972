/*
 * Tests the score endpoints of the running program. Each calculate action's answer is compared
 * with the result of calling the library calculator directly on the same input. Stored scores are
 * then checked for their side effects: the Apache logger and sub rows, job assignments driven by
 * IcJobRules, alerts by score range, Glasgow coma scale rows, and USS data read from stored
 * camelCase JSON. A high-risk event is followed to the SignalR hub and the Firebase outbox.
 * Helpers build fixed calculator inputs, get a real Apache output through the API and seed job
 * rules directly in the database.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using Backend.Tests.Clinical;
using FirebaseAdmin.Messaging;
using Lanronix.Clinical.Utils;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

namespace Backend.Tests.SivitCare.Scores;

/// <summary>Score: the calculators through the running program, stored scores, their loggers, alerts and jobs.</summary>
[Collection("SivitCareApi")]
public class ScoreTests
{
    /// <summary>
    /// Passed to the calculators that take a localizer, so the expected results are built with
    /// localized texts.
    /// </summary>
    private static readonly Microsoft.Extensions.Localization.IStringLocalizer<ClinicalResource> L = ClinicalLocalizer.Instance;
    private readonly SivitCareApiFixture _api;

    public ScoreTests(SivitCareApiFixture api) => _api = api;

    /// <summary>
    /// A fixed Apache input. Its calculated output is the outData of every stored Apache score in
    /// these tests.
    /// </summary>
    private static ApacheInputDto ApacheInput() => new()
    {
        Temp = 37, RespiratoryRate = 30, ArterialPh = 7.4, Potassium = 4, Hematocrit = 40, Age = 60,
        MeanArterialPressure = 80, Fio2 = 21, PaO2 = 65, Creatinine = 1, WBC = 10, HeartRate = 120, Sodium = 140,
        GlasgowComaScale = 13, HasSevereOrganFailureHistory = true, TypeOfSurgery = SurgeryType.Elective,
        DiagnosticCategoryWeight = -0.5
    };

    /// <summary>
    /// Shared by both casus rows; the additive row casts it, so the same values feed both
    /// calculators.
    /// </summary>
    private static CasusLogisticInputDto CasusInput() => new()
    {
        LacticAcid = 3, HeartRate = 100, MaxCvp = 10, MeanArterialPressure = 80, IsIntubated = true, Pao2 = 100,
        Fio2 = 50, Creatinine = 1.5, Bilirubin = 2, Platelets = 100, NeurologicalState = NeurologicalState.ConfusedConversation, IcuDay = 1
    };

    /// <summary>Action, input, and the library call whose result the action must answer.</summary>
    public static IEnumerable<object[]> Calculators() => new (string, object, Func<object, object>)[]
    {
        ("apachecalculate", ApacheInput(), d => ApacheCalculator.Calculate((ApacheInputDto)d, L)),
        ("sapscalculate", new SapsInputDto
        {
            AdmissionType = TypeOfAdmission.Medical, Age = 65, Temperature = 38, Urea = 5, Sodium = 140, SystolicBloodPressure = 120,
            TypeOfVentilation = VentilationType.MV, PaO2 = 80, Fio2 = 0.5, WBC = 10000, HCO3 = 24, GlasgowComaScale = 15, HeartRate = 80,
            UrineOutput = 1.5, Potassium = 4, Bilirubin = 1, Gender = Gender.Male, TrasferDepartment = HospitalDepartment.Emergency,
            ClinicalCategory = ClinicalCategory.Other, LengthOfStayBeforeIcu = 0, HasPoisoning = false
        }, d => SapsCalculator.Calculate((SapsInputDto)d, L)),
        ("sofacalculate", new SofaInputDto
        {
            PaO2 = 80, FiO2 = 40, Platelets = 120, Bilirubin = 1.5, HasHypoTension = true, MeanArterialPressure = 65, Dopamime = 3,
            GlasgowComaScale = 14, Creatinine = 1, UrineOutput = 1000
        }, d => SofaCalculator.Calculate((SofaInputDto)d, L)),
        ("eurocalculate", new EuroInputDto
        {
            Age = 70, Gender = Gender.Male, PlasmaCreatinine = 88.4, Weight = 72, Nyha = Nyha.ClassI, Lvef = 60,
            Urgency = Urgency.Elective, WeightOfIntervention = WeightOfIntervention.IsolatedCabg
        }, d => EuroScoreCalculator.Calculate((EuroInputDto)d, L)),
        ("prismcalculate", new PrismInputDto
        {
            AgeAsMonth = 24, SystolicBloodPressure = 70, DiastolicBloodPressure = 60, HeartRate = 160, RespiratoryRate = 60, PaO2 = 60,
            Fio2 = 25, PaCO2 = 40, GlasgowComaScale = 7, Pt = 12, Ptt = 30, TotalBilirubin = 1, Potassium = 4, Calcium = 9, Glucose = 100, Hco3 = 24
        }, d => PrismCalculator.Calculate((PrismInputDto)d, L)),
        ("apgarcalculate", new ApgarInputDto
        {
            ActivityOrMuscleTone = ActivityOrMuscleTone.Active, AppearanceOrColor = AppearanceOrColor.AllPink, Grimace = Grimace.Grimace,
            Pulse = Pulse.LessThan110, Respiration = Respiration.Absent
        }, d => ApgarScoreCalculator.Calculate((ApgarInputDto)d)),
        ("snap2calculate", new Snap2InputDto
        {
            AverageArterialPressure = 25, MinimumTemperature = 35.2, Po2 = 60, Fio2 = 40, MinimumPlasmapH = 7.15, Diuresis = 0.5,
            ApgarScore = 5, BirthWeight = 800, Hypotrophy = 5
        }, d => Snap2Calculator.Calculate((Snap2InputDto)d, L)),
        ("gfrcalculate", new GfrInputDto { SerumCreatinine = 1, Age = 60, Gender = Gender.Female }, d => GfrMdrdCalculator.Calculate((GfrInputDto)d, L)),
        ("casusadditivecalculate", (CasusAdditiveInputDto)CasusInput(), d => CasusAdditiveCalculator.Calculate((CasusAdditiveInputDto)d, L)),
        ("casuslogisticcalculate", CasusInput(), d => CasusLogisticCalculator.Calculate((CasusLogisticInputDto)d)),
        ("bradencalculate", new BradenInputDto { SensoryPerception = 3, Moisture = 2, Activity = 2, Mobility = 3, Nutrition = 3, Friction = 2 },
            d => BradenCalculator.Calculate((BradenInputDto)d)),
        ("bradenqcalculate", new BradenQInputDto { SensoryPerception = 3, Moisture = 2, Activity = 2, Mobility = 3, Nutrition = 3, Friction = 2, TissuePerfusion = 4 },
            d => BradenQCalculator.Calculate((BradenQInputDto)d)),
        ("nortoncalculate", new NortonInputDto { Activity = 3, Mobility = 3, Physical = 4, Mental = 3, Inkontinans = 2 }, d => NortonCalculator.Calculate((NortonInputDto)d)),
        ("pushcalculate", new PushInputDto { Eskuda = 2, Wound = 5, Tissue = 3 }, d => PushCalculator.Calculate((PushInputDto)d)),
        ("gkscalculate", new GlasgowInputDto
        {
            EyeRespone = BestEyeRespone.ToVerbalCommand, MotorResponse = BestMotorResponse.LocalizesPain, VerbalResponse = BestVerbalResponse.Confused, IsPediatric = true
        }, d => GlasgowScoreCalculator.Calculate((GlasgowInputDto)d)),
        ("pelodcalculate", CalculatorTests.PelodInput(120), d => PelodScoreCalculator.Calculate((PelodInputDto)d, L)),
        ("emacalculate", new EmaInputDto { BodyTemperature = 1, Respiratory = 0.5, LeukocyteCount = 1, PlateletCount = 1, CrpOrProcalcitonin = 0.5 },
            d => EmaCalculator.Calculate((EmaInputDto)d, L)),
        ("qsofacalculate", new QSofaInputDto { IsGCSlessThan15 = true, IsRespiratoryRateGreaterOrEqualsThan22 = true }, d => QSofaCalculator.Calculate((QSofaInputDto)d)),
        ("aao2gradientcalculate", new AaO2GradientInputDto { AtmosphericPressure = 760, PaO2 = 90, FiO2 = 21, PaCO2 = 40, AgeAsYear = 40 },
            d => AaO2GradientCalculator.Calculate((AaO2GradientInputDto)d, L))
    }.Select(c => new object[] { c.Item1, c.Item2, c.Item3 });

    /// <summary>
    /// Runs once for each calculator row in Calculators.
    /// </summary>
    [Theory]
    [MemberData(nameof(Calculators))]
    public async Task Each_calculate_action_answers_the_calculators_result(string action, object input, Func<object, object> calculate)
    {
        // Serialized with its runtime type, so the JSON carries all of the DTO's own properties.
        string json = JsonSerializer.Serialize(input, input.GetType(), ScoreData.Json);
        using var client = _api.NewClient(withToken: true);

        var response = await client.PostAsync("api/v1/score/" + action, new StringContent(json, System.Text.Encoding.UTF8, "application/json"));

        // The expected value is computed from the JSON round trip, not from the original object.
        // Both sides then see the same values after the serializer options are applied.
        var expected = calculate(JsonSerializer.Deserialize(json, input.GetType(), ScoreData.Json));
        var actual = await response.ReadJsonAsync();
        // Both results are compared as JSON trees. The failure message shows the action and the
        // raw answer.
        Assert.True(JsonNode.DeepEquals(JsonSerializer.SerializeToNode(expected, expected.GetType(), ScoreData.Json), JsonNode.Parse(actual.GetRawText())),
            $"{action}: {actual.GetRawText()}");
    }

    /// <summary>
    /// Gets a real Apache output through the API, to be stored as a score's outData.
    /// </summary>
    private static async Task<string> CalculateApacheAsync(HttpClient client) =>
        (await (await client.PostAsJsonAsync("api/v1/score/apachecalculate", ApacheInput(), ScoreData.Json)).ReadJsonAsync()).GetRawText();

    /// <summary>
    /// Builds a score request for the stay; only the preRegisterId identifies the stay, and yatPol
    /// is fixed to "Y".
    /// </summary>
    private static object ScoreReq(Stay stay, ScoreType type, double score, DateTime date, string inData, string outData) =>
        new { preRegisterId = stay.PreRegisterId, scoreType = type, score, date, inData, outData, yatPol = "Y" };

    /// <summary>
    /// Seeds an active rule for the stay's unit that is triggered by Apache scores and assigned to
    /// all. The start and end arguments are optional and left null when not given.
    /// </summary>
    private static async Task AddRuleAsync(Stay stay, JobType job, string expression, string description,
        JobStartTimeType? start = null, int? startValue = null, TimeType? startUnit = null, int? endValue = null, TimeType? endUnit = null)
    {
        await using var context = SivitCareApiFixture.NewContext();
        context.IcJobRules.Add(new IcJobRules
        {
            BranchId = stay.UnitId, JobType = job, TriggerTimeType = TriggerTimeType.Apache, Expression = expression, Description = description,
            StartTimeType = start, StartTimeValue = startValue, StartTimeValueType = startUnit, EndTimeValue = endValue, EndTimeValueType = endUnit,
            AssignType = JobAssignType.All, InstitutionId = 1, Active = 1
        });
        await context.SaveChangesAsync();
    }

    [Fact]
    public async Task Storing_an_apache_score_keeps_its_data_writes_its_logger_rows_and_assigns_the_jobs_whose_rules_hold()
    {
        var stay = await ScoreData.NewStayAsync();
        // ApacheScore is 11: the first rule holds (the old code read the camelCase output as zeros), the second does not
        // (the old code kept every rule whatever its expression gave).
        await AddRuleAsync(stay, JobType.Apache, "data.ApacheScore >= 10", "yeniden", JobStartTimeType.ProcessDate, 4, TimeType.Hour, 1, TimeType.Day);
        // This rule has no start or end window.
        await AddRuleAsync(stay, JobType.Sofa, "data.ApacheScore > 30", "sofa");
        using var client = _api.NewClient(withToken: true);
        string input = JsonSerializer.Serialize(ApacheInput(), ScoreData.Json), output = await CalculateApacheAsync(client);
        var now = DateTime.Now;
        // Drops the sub-second part of the time, so the job dates derived from it can be compared
        // exactly with what the database returns.
        var date = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

        // Two Apache scores with the same date, 11 then 12; only the first one's answer is kept.
        var first = await (await client.PostAsJsonAsync("api/v1/score", ScoreReq(stay, ScoreType.Apache, 11, date, input, output), ScoreData.Json)).ReadJsonAsync();
        await (await client.PostAsJsonAsync("api/v1/score", ScoreReq(stay, ScoreType.Apache, 12, date, input, output), ScoreData.Json)).ReadJsonAsync();

        var stored = await (await client.GetAsync($"api/v1/score/{first.GetProperty("id").GetInt32()}")).ReadJsonAsync();
        // The stored score carries the stay's protocol number although the request sent only the
        // preRegisterId, and inData and outData come back unchanged.
        Assert.Equal((stay.ProtocolNo, input, output), (stored.GetProperty("protocolNo").GetInt32(), stored.GetProperty("inData").GetString(), stored.GetProperty("outData").GetString()));
        // Latest value answers the newest score as raw text.
        Assert.Equal("12", await (await client.GetAsync($"api/v1/score/latestvalue/{stay.PreRegisterId}/Apache")).Content.ReadAsStringAsync());
        await using var context = SivitCareApiFixture.NewContext();
        // There is one logger row per stay. It holds the newest score, 12, and the expected and
        // corrected rates taken from the Apache output.
        var log = context.ApacheScore.Single(a => a.OnkayitId == stay.PreRegisterId);
        Assert.Equal((12f, 12.9f, 8.2f), (log.Skor, log.BeklenenOran, log.BeklenenOranDuzeltilmis));
        // The second score moved the first one's values into the sub rows (1 score, 2 expected, 3 corrected).
        Assert.Equal(new[] { (1, "11"), (2, "12.9"), (3, "8.2") },
            context.ApacheSkorlamaAlt.Where(s => s.UstId == log.Id).OrderBy(s => s.Tur).AsEnumerable().Select(s => (s.Tur!.Value, s.Deger)));
        // One job for each stored score, two in all, both from the "yeniden" rule.
        var jobs = context.IcJobAssign.Where(j => j.VisitId == stay.PreRegisterId).ToList();
        Assert.Equal(2, jobs.Count);
        // The start is the score date plus 4 hours and the end is the start plus 1 day. A date of
        // 10:15:30 gives a start of 14:15:30 and an end at 14:15:30 the next day.
        Assert.All(jobs, j => Assert.Equal(("yeniden", date.AddHours(4), date.AddHours(4).AddDays(1)), (j.Description, j.StartDate, j.EndDate!.Value)));
    }

    [Theory] // Suspicious from 15, high risk from 25 (PatientReferenceRepository); the old `<` raised high risk below 15.
    [InlineData(14, null, true)]
    [InlineData(20, PriorityType.Suspicious, true)]
    [InlineData(27, PriorityType.HighRisk, true)]
    public async Task An_apache_score_raises_the_alert_of_its_range(float score, PriorityType? alert, bool jobAssigned)
    {
        var stay = await ScoreData.NewStayAsync();
        // A rule with a null expression holds for every score, so a job is expected in all three
        // rows.
        await AddRuleAsync(stay, JobType.Apache, null, "her skorda");
        using var client = _api.NewClient(withToken: true);

        await (await client.PostAsJsonAsync("api/v1/score",
            ScoreReq(stay, ScoreType.ApacheIIScore, score, DateTime.Now, JsonSerializer.Serialize(ApacheInput(), ScoreData.Json), await CalculateApacheAsync(client)), ScoreData.Json)).ReadJsonAsync();

        await using var context = SivitCareApiFixture.NewContext();
        // At most one event is expected for the stay; with none, the query gives null, as in the
        // row for 14.
        Assert.Equal(alert, context.IcHistoryEvent.Where(e => e.ProtocolNo == stay.ProtocolNo).Select(e => e.PriorityType).SingleOrDefault());
        Assert.Equal(jobAssigned, context.IcJobAssign.Any(j => j.VisitId == stay.PreRegisterId));
    }

    [Fact]
    public async Task A_glasgow_score_keeps_its_coma_scale_row_until_the_score_is_deleted()
    {
        var stay = await ScoreData.NewStayAsync();
        using var client = _api.NewClient(withToken: true);
        // Serialized without the shared options: the names are camelCase as declared and the enums
        // are written as numbers.
        string input = JsonSerializer.Serialize(new
        {
            eyeRespone = BestEyeRespone.ToVerbalCommand, motorResponse = BestMotorResponse.LocalizesPain, verbalResponse = BestVerbalResponse.Confused,
            isLifeDanger = true, isThereSedation = true
        });
        string output = (await (await client.PostAsync("api/v1/score/gkscalculate", new StringContent(input, System.Text.Encoding.UTF8, "application/json"))).ReadJsonAsync()).GetRawText();
        // The score date is today at the current whole hour.
        var date = DateTime.Today.AddHours(DateTime.Now.Hour);

        var score = await (await client.PostAsJsonAsync("api/v1/score", ScoreReq(stay, ScoreType.Gks, 12, date, input, output), ScoreData.Json)).ReadJsonAsync();

        await using (var context = SivitCareApiFixture.NewContext())
        {
            var gks = context.GlaskowKomaSkala.Single(g => g.OnkayitId == stay.PreRegisterId);
            // The asserted eye, verbal and motor values are 3, 4 and 5. The sedation and
            // life-danger flags, sent as true, are stored as "T", and the brain death field as
            // "F".
            Assert.Equal((1, 3, 4, 5, "T", "T", "F"), (gks.EriskinPediatrik, gks.EriskinGozacma, gks.EriskinVebralY, gks.EriskinMotorY, gks.HayatiTehlike, gks.Sedasyon, gks.BeyinOlumDegerlendirmeYapıldı));
        }
        Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"api/v1/score/{score.GetProperty("id").GetInt32()}")).StatusCode);
        // After the delete, the stay has no Gks scores left, and the list answers 204.
        Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"api/v1/score/all/{stay.PreRegisterId}/Gks")).StatusCode);
        await using (var context = SivitCareApiFixture.NewContext())
            Assert.False(context.GlaskowKomaSkala.Any(g => g.OnkayitId == stay.PreRegisterId));
    }

    [Fact] // the stored data is camelCase; the old code read it case-sensitively (GCS 1/1/1, mortality 0)
    public async Task The_uss_data_of_a_stay_reads_its_stored_glasgow_and_apache_scores()
    {
        var stay = await ScoreData.NewStayAsync();
        // Everything below is written straight to the database rather than through the API.
        await using (var context = SivitCareApiFixture.NewContext())
        {
            context.HastaKayitIslemRecord.Add(new HastaKayitIslemRecord
            {
                OnKayitId = stay.PreRegisterId, ProtokolNo = stay.ProtocolNo, HareketTuru = 0, BirimKodu = 54, HastaGelisTuru = 1, Tarih = DateTime.Now,
                TarafindanHizmetAlanAd = "Yoğun Bakım"
            });
            // The JSON is stored as UTF-8 bytes with camelCase names, so the USS endpoint must
            // read those names.
            foreach (var (type, inData, outData) in new[]
            {
                (ScoreType.Glasgow, "{\"eyeRespone\":3,\"motorResponse\":5,\"verbalResponse\":4}", "{\"glasgowResult\":12}"),
                (ScoreType.Apache, "{}", "{\"apacheScore\":11,\"expectedMortality\":12.9,\"fExpectedMortality\":8.2}")
            })
                context.Score.Add(new Score
                {
                    OnkayitId = stay.PreRegisterId, ProtokolNo = stay.ProtocolNo, YatPol = "Y", Tur = type, Skor = 11, TransactionDate = DateTime.Now,
                    TransactionByUser = _api.UserId, InData = System.Text.Encoding.UTF8.GetBytes(inData), OutData = System.Text.Encoding.UTF8.GetBytes(outData)
                });
            // The latest vital values are stored as text with fractions: pH 7.35 and lactate 2.4.
            foreach (var (type, value) in new[] { (VitalDefType.Ph, "7.35"), (VitalDefType.Lactate, "2.4") })
                context.IcLatestValues.Add(new() { PreRegisterId = stay.PreRegisterId, Date = DateTime.Now, ValueType = LatestValueType.Vital, VitalType = type, Value = value });
            await context.SaveChangesAsync();
        }
        using var client = _api.NewClient(withToken: true);

        // The USS list holds all stays; Single picks this stay's entry by visit id.
        var uss = (await (await client.GetAsync("api/v1/uss")).ReadJsonAsync()).EnumerateArray().Single(u => u.GetProperty("visitId").GetInt32() == stay.PreRegisterId);

        var gcs = uss.GetProperty("gcs")[0];
        Assert.Equal((3, 5, 4), (gcs.GetProperty("eye").GetInt32(), gcs.GetProperty("motor").GetInt32(), gcs.GetProperty("verbal").GetInt32()));
        Assert.Equal(12.9, uss.GetProperty("apache")[0].GetProperty("expectedMortality").GetDouble());
        var gas = uss.GetProperty("bloodGas")[0]; // the fractional blood gas values were read as whole numbers (0)
        Assert.Equal((7.35m, 2.4m), (gas.GetProperty("ph").GetDecimal(), gas.GetProperty("lactate").GetDecimal()));
    }

    [Fact]
    public async Task A_high_risk_event_reaches_the_hub_and_the_units_firebase_topic_and_can_be_marked_seen()
    {
        var stay = await ScoreData.NewStayAsync();
        // Continuations run asynchronously, so setting the result inside the hub callback does not
        // resume the test on the hub's own thread.
        var received = new TaskCompletionSource<JsonElement>(TaskCreationOptions.RunContinuationsAsynchronously);
        await using var hub = new HubConnectionBuilder().WithUrl(new Uri(_api.Address, "hubs")).Build();
        hub.On<JsonElement>("Event", e =>
        {
            // Other tests' events can reach the same hub, so only this stay's protocol number
            // completes the wait.
            if (e.GetProperty("protocolNo").GetInt32() == stay.ProtocolNo) received.TrySetResult(e);
        });
        // The connection starts before the score is posted, so the event cannot be sent before the
        // handler listens.
        await hub.StartAsync();
        using var client = _api.NewClient(withToken: true);

        // A score of 30 is in the high-risk range, which begins at 25.
        await (await client.PostAsJsonAsync("api/v1/score",
            ScoreReq(stay, ScoreType.Apache, 30, DateTime.Now, JsonSerializer.Serialize(ApacheInput(), ScoreData.Json), await CalculateApacheAsync(client)), ScoreData.Json)).ReadJsonAsync();

        // Waits at most 20 seconds; WaitAsync throws a TimeoutException if no event arrives.
        var pushed = await received.Task.WaitAsync(TimeSpan.FromSeconds(20));
        Assert.Equal((stay.PatientName, (int)PriorityType.HighRisk), (pushed.GetProperty("patientName").GetString(), pushed.GetProperty("priority").GetInt32()));
        // The Firebase stand-in took the message for the unit's topic, its data as strings (the old code sent nulls).
        var message = FirebaseMessaging.DefaultInstance.Outbox.Single(m => m.Topic.StartsWith(stay.UnitId + "_") && m.Data["ProtocolNo"] == stay.ProtocolNo.ToString());
        // The title is the patient name followed by " Test".
        Assert.Equal((stay.PatientName + " Test", stay.PatientName), (message.Notification.Title, message.Data["PatientName"]));

        var events = await (await client.GetAsync($"api/v1/event/all/{stay.ProtocolNo}")).ReadJsonAsync();
        int id = events.EnumerateArray().Single().GetProperty("id").GetInt32();
        // Marking the event as seen answers 200, while an id that no event has answers 404.
        Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"api/v1/event/seen/{id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync("api/v1/event/seen/2147483647")).StatusCode);
        var after = await client.GetAsync($"api/v1/event/all/{stay.ProtocolNo}");
        // A seen event no longer appears in the stay's event list.
        Assert.DoesNotContain(id.ToString(), await after.Content.ReadAsStringAsync());
    }
}
