/*
 * xUnit tests for the clinical score calculators. Each test builds one input DTO, runs the
 * calculator and checks its score, its risk or mortality value, and, where the calculator reports
 * them, that there are no warnings. Calculators that localise their warnings get the shared
 * localizer L. The hand-worked comments show which inputs score points. The FiO2 unit differs
 * between calculators: SAPS takes a fraction such as 0.5, while Apache, SOFA, PRISM, Murray, MODS,
 * CASUS, A-a gradient and pSOFA take a percentage, as their comments divide by 100.
 */
using Lanronix.Clinical.Utils;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;
using Xunit;

namespace Backend.Tests.Clinical;

/// <summary>One test per public calculator; each expected value is worked out by hand in the comment.</summary>
public class CalculatorTests
{
    /// <summary>
    /// One localizer instance is shared by every test, and it is only passed into calculators.
    /// </summary>
    private static readonly Microsoft.Extensions.Localization.IStringLocalizer<ClinicalResource> L = ClinicalLocalizer.Instance;

    [Fact]
    public void Apache_II()
    {
        // RR 30:1, age 60:3, PaO2 65 (FiO2 < 50):1, HR 120:2, GCS 13:2, chronic organ failure elective:2 => 11
        var r = ApacheCalculator.Calculate(new ApacheInputDto
        {
            Temp = 37, RespiratoryRate = 30, ArterialPh = 7.4, Potassium = 4, Hematocrit = 40, Age = 60,
            MeanArterialPressure = 80, Fio2 = 21, PaO2 = 65, Creatinine = 1, WBC = 10, HeartRate = 120, Sodium = 140,
            GlasgowComaScale = 13, HasSevereOrganFailureHistory = true, TypeOfSurgery = SurgeryType.Elective,
            DiagnosticCategoryWeight = -0.5
        }, L);
        // An empty Warnings list shows that every input was inside the range the calculator
        // accepts, so the score below was not built from a clamped or missing value.
        Assert.Empty(r.Warnings);
        Assert.Equal(11, r.ApacheScore);
        // The two mortality values come from different logit intercepts for the same score. One of
        // the predicted values is 12.9 % and the other is 8.2 %.
        Assert.Equal(12.9, r.ExpectedMortality);   // logit -3.517 + 11*0.146 = -1.911 -> 0.129
        Assert.Equal(8.2, r.FExpectedMortality);   // logit -2.411 -> 0.082
    }

    [Fact]
    public void Saps_II_and_expanded()
    {
        // medical:6, age 65:12, MV with PaO2/FiO2 80/0.5=160:9 => 27
        // expanded: 0.0742*27 + age 0.2739 + male 0.2083 + not poisoned 1.6693 = 4.155
        var r = SapsCalculator.Calculate(new SapsInputDto
        {
            AdmissionType = TypeOfAdmission.Medical, Age = 65, Temperature = 38, Urea = 5, Sodium = 140,
            SystolicBloodPressure = 120, TypeOfVentilation = VentilationType.MV, PaO2 = 80, Fio2 = 0.5, WBC = 10000,
            HCO3 = 24, GlasgowComaScale = 15, HeartRate = 80, UrineOutput = 1.5, Potassium = 4, Bilirubin = 1,
            Gender = Gender.Male, LengthOfStayBeforeIcu = 0, TrasferDepartment = HospitalDepartment.Emergency,
            ClinicalCategory = ClinicalCategory.Other, HasPoisoning = false
        }, L);
        Assert.Empty(r.Warnings);
        Assert.Equal(27, r.SapsScore);
        Assert.Equal(4.155, r.ExtendedSapsScore);
        // The extended score, not the plain SAPS score, is the input to this mortality formula.
        Assert.Equal(3.6, r.ExpectedMortalityRate); // logit -14.4761 + 0.0844*4.155 + 6.6158*ln(5.155)
    }

    [Theory] // the expanded model's age terms for 70-74, 75-79 and 80 or over (75-79 had 70-74's merged term)
    [InlineData(72, 0.3030)]
    [InlineData(77, 0.4808)]
    [InlineData(85, 0.7075)]
    public void Saps_expanded_age_term_of_the_older_brackets(int age, double term)
    {
        var r = SapsCalculator.Calculate(new SapsInputDto
        {
            AdmissionType = TypeOfAdmission.Medical, Age = age, Temperature = 38, Urea = 5, Sodium = 140, SystolicBloodPressure = 120,
            TypeOfVentilation = VentilationType.None, WBC = 10000, HCO3 = 24, GlasgowComaScale = 15, HeartRate = 80, UrineOutput = 1.5,
            Potassium = 4, Bilirubin = 1, Gender = Gender.Female, LengthOfStayBeforeIcu = 0, TrasferDepartment = HospitalDepartment.Emergency,
            ClinicalCategory = ClinicalCategory.Other, HasPoisoning = true
        }, L);
        // The patient here is female and poisoned, the opposite of the case above, so the sex and
        // poisoning terms add nothing. The extended score is then just 0.0742 times the score plus
        // the age term. The score is read back from the result, so the test checks only the age
        // term, rounded to three decimals.
        Assert.Equal(Math.Round(0.0742 * r.SapsScore + term, 3), r.ExtendedSapsScore);
    }

    [Fact]
    public void Sofa()
    {
        // PaO2/FiO2 80/0.40=200:2, platelets 120:1, bilirubin 1.5:1, dopamine 3:2, GCS 14:1, creatinine 1:0 => 7
        var r = SofaCalculator.Calculate(new SofaInputDto
        {
            PaO2 = 80, FiO2 = 40, Platelets = 120, Bilirubin = 1.5, HasHypoTension = true, MeanArterialPressure = 65,
            Dopamime = 3, GlasgowComaScale = 14, Creatinine = 1, UrineOutput = 1000
        }, L);
        Assert.Empty(r.Warnings);
        Assert.Equal(7, r.SofaScore);
        // SOFA reports a mortality band as text rather than a number. A score of 7 falls in the 15
        // - 20% band.
        Assert.Equal("15 - 20%", r.ExpectedMortalityRange);
    }

    [Fact]
    public void EuroScore_II()
    {
        // age 70: (70-59)*0.0285181; CrCl (140-70)*72/(72*88.4/88.4)=70 -> 0.303553; isolated CABG 0
        // logit 0.3136991 + 0.303553 - 5.324537 = -4.7072849 -> 0.89 %
        var r = EuroScoreCalculator.Calculate(new EuroInputDto
        {
            Age = 70, Gender = Gender.Male, PlasmaCreatinine = 88.4, Weight = 72, Nyha = Nyha.ClassI, Lvef = 60,
            Urgency = Urgency.Elective, WeightOfIntervention = WeightOfIntervention.IsolatedCabg
        }, L);
        Assert.Empty(r.Warnings);
        // The logit of -4.707 gives 0.89 %. EuroScore is compared as a percentage with two
        // decimals.
        Assert.Equal(0.89, r.EuroScore);
    }

    [Fact]
    public void Prism()
    {
        // 24 months: SBP 70:2, HR 160:4, RR 60:1, PaO2/FiO2 60/0.25=240:2, GCS 7:6 => 15
        var r = PrismCalculator.Calculate(new PrismInputDto
        {
            AgeAsMonth = 24, SystolicBloodPressure = 70, DiastolicBloodPressure = 60, HeartRate = 160, RespiratoryRate = 60,
            PaO2 = 60, Fio2 = 25, PaCO2 = 40, GlasgowComaScale = 7, Pt = 12, Ptt = 30, TotalBilirubin = 1, Potassium = 4,
            Calcium = 9, Glucose = 100, Hco3 = 24
        }, L);
        Assert.Empty(r.Warnings);
        Assert.Equal(15, r.PrismScore);
        Assert.Equal(14.2, r.ExpectedMortalityRate);   // logit 0.207*15 - 0.005*24 - 4.782 = -1.797
        // The two PRISM rates share the score. The second one only subtracts 0.433 from the logit.
        Assert.Equal(9.7, r.ExpectedMortalityRatePO);  // minus 0.433
    }

    [Fact]
    public void Apgar()
    {
        // active 2, all pink 2, grimace 1, pulse < 110: 1, no respiration 0 => 6
        var r = ApgarScoreCalculator.Calculate(new ApgarInputDto
        {
            ActivityOrMuscleTone = ActivityOrMuscleTone.Active, AppearanceOrColor = AppearanceOrColor.AllPink,
            Grimace = Grimace.Grimace, Pulse = Pulse.LessThan110, Respiration = Respiration.Absent
        });
        Assert.Equal(6, r.ApgarScore);
    }

    [Fact]
    public void Snap2_and_SnapPe2()
    {
        // MAP 25:9, min temp 35.2:8, PO2/FiO2 60/40=1.5:5, pH 7.15:7, diuresis 0.5:5 => 34
        // SNAPPE-II adds Apgar 5:18, birth weight 800:10 => 62 -> 32.3 %
        var r = Snap2Calculator.Calculate(new Snap2InputDto
        {
            AverageArterialPressure = 25, MinimumTemperature = 35.2, Po2 = 60, Fio2 = 40, MinimumPlasmapH = 7.15,
            Diuresis = 0.5, ApgarScore = 5, BirthWeight = 800, Hypotrophy = 5
        }, L);
        Assert.Empty(r.Warnings);
        Assert.Equal(34, r.Snap2Score);
        Assert.Equal(62, r.SnapPe2Score);
        Assert.Equal(32.3, r.ExpectedMortalityRate);
    }

    [Fact]
    public void Gfr_Mdrd()
    {
        // 186 * 1^-1.154 * 60^-0.203 * 0.742 (female) = 60.11
        var r = GfrMdrdCalculator.Calculate(new GfrInputDto { SerumCreatinine = 1, Age = 60, Gender = Gender.Female }, L);
        Assert.Empty(r.Warnings);
        Assert.Equal(60.11, r.Gfr);
    }

    /// <summary>
    /// The two rows differ only in neurological state. Going from adequate to confused conversation
    /// adds 2 points to the additive CASUS score.
    /// </summary>
    [Theory] // lactate 3:1, PAR 100*10/80=12.5:1, PaO2/FiO2 100/0.5=200:2, creatinine 1.5:1, bilirubin 2:1, platelets 100:1
    [InlineData(NeurologicalState.AdequatOrCooperative, 7)]
    [InlineData(NeurologicalState.ConfusedConversation, 9)]
    public void Casus_additive(NeurologicalState neuro, int expected)
    {
        var r = CasusAdditiveCalculator.Calculate(Casus<CasusAdditiveInputDto>(neuro), L);
        Assert.Empty(r.Warnings);
        Assert.Equal(expected, r.AdditiveCasus);
    }

    [Fact]
    public void Casus_logistic()
    {
        // 0.4736 (confused) + 3*0.2116 + 12.5*0.0643 - 200*0.00135 + 1.5*0.3064 + 2*0.2215 - 100*0.00423 - 5.6412
        // = -3.5195 -> 2.8766 %, cut to 2.87
        var d = Casus<CasusLogisticInputDto>(NeurologicalState.ConfusedConversation);
        // IcuDay is set only on the logistic DTO, which the Casus helper returns with all the
        // shared fields already filled.
        d.IcuDay = 1;
        var r = CasusLogisticCalculator.Calculate(d);
        Assert.Empty(r.Warnings);
        // 2.8766 is cut off at two decimals, not rounded. Rounding would give 2.88 and fail the
        // test.
        Assert.Equal(2.87, r.LogisticCasus);
    }

    /// <summary>
    /// The constraint lets one helper build both the additive and the logistic DTO with the same
    /// inputs. CasusLogisticInputDto must derive from CasusAdditiveInputDto for this to compile.
    /// </summary>
    private static T Casus<T>(NeurologicalState neuro) where T : CasusAdditiveInputDto, new() => new T
    {
        LacticAcid = 3, HeartRate = 100, MaxCvp = 10, MeanArterialPressure = 80, IsIntubated = true, Pao2 = 100,
        Fio2 = 50, Creatinine = 1.5, Bilirubin = 2, Platelets = 100, NeurologicalState = neuro
    };

    [Fact]
    public void Braden() => Assert.Equal(15, BradenCalculator.Calculate(new BradenInputDto
    { SensoryPerception = 3, Moisture = 2, Activity = 2, Mobility = 3, Nutrition = 3, Friction = 2 }).Score);

    [Fact]
    public void BradenQ() => Assert.Equal(19, BradenQCalculator.Calculate(new BradenQInputDto
    { SensoryPerception = 3, Moisture = 2, Activity = 2, Mobility = 3, Nutrition = 3, Friction = 2, TissuePerfusion = 4 }).Score);

    [Fact]
    public void Norton() => Assert.Equal(15, NortonCalculator.Calculate(new NortonInputDto
    { Activity = 3, Mobility = 3, Physical = 4, Mental = 3, Inkontinans = 2 }).Score);

    [Fact]
    public void Push() => Assert.Equal(10, PushCalculator.Calculate(new PushInputDto { Eskuda = 2, Wound = 5, Tissue = 3 }).Score);

    [Fact]
    public void Glasgow()
    {
        // eyes to voice 3 + localises pain 5 + confused 4 = 12
        var r = GlasgowScoreCalculator.Calculate(new GlasgowInputDto
        {
            EyeRespone = BestEyeRespone.ToVerbalCommand, MotorResponse = BestMotorResponse.LocalizesPain,
            VerbalResponse = BestVerbalResponse.Confused, IsPediatric = true
        });
        Assert.Equal(12, r.GlasgowResult);
        // IsPediatric is passed through to the result unchanged.
        Assert.True(r.IsPediatric);
    }

    [Fact]
    public void Pelod()
    {
        // 10 years: GCS 10:1, AST 1000:1, PT 50:1, ventilated:1, platelets 20000:1 => 5; HR 120 scores 0
        var r = PelodScoreCalculator.Calculate(PelodInput(120), L);
        Assert.Empty(r.Warnings);
        Assert.Equal(5, r.PelodScore);
        Assert.Equal(0.2, r.PredictedDeathRate); // 1 / (1 + e^(7.64 - 1.5))
    }

    /// <summary>
    /// Internal so that other tests in the assembly can reuse it. The heart rate is the only
    /// parameter, so a test can move just that one value across a scoring boundary.
    /// </summary>
    internal static PelodInputDto PelodInput(double heartRate) => new()
    {
        AgeAsDay = 3650, GlaskowComaScale = 10, PupilReflex = PupilReflex.BilateralReceiving, SystolicBloodPressure = 90,
        Creatinine = 50, PaO2DivideFiO2 = 200, PaCO2 = 40, MechanicalVentilation = true, WBC = 5000, AST = 1000,
        HeartRate = heartRate, PT = 50, Platelets = 20000
    };

    [Fact]
    public void Ema()
    {
        var r = EmaCalculator.Calculate(new EmaInputDto
        {
            BodyTemperature = 1, Respiratory = 0.5, LeukocyteCount = 1, PlateletCount = 1, CrpOrProcalcitonin = 0.5
        }, L);
        Assert.Empty(r.Warnings);
        // The EMA findings are sums of the entered points. Clinical is temperature 1 + respiratory
        // 0.5 = 1.5. Laboratory is leukocytes 1 + platelets 1 + CRP 0.5 = 2.5.
        Assert.Equal(1.5, r.ClinicalFindings);
        Assert.Equal(2.5, r.LaboratoryFindings);
    }

    /// <summary>
    /// Two criteria met (GCS and respiratory rate) is high risk. One criterion met is not.
    /// </summary>
    [Theory]
    [InlineData(true, true, false, true)]
    [InlineData(false, true, false, false)]
    public void QSofa(bool gcs, bool rr, bool sbp, bool highRisk) => Assert.Equal(highRisk, QSofaCalculator.Calculate(new QSofaInputDto
    { IsGCSlessThan15 = gcs, IsRespiratoryRateGreaterOrEqualsThan22 = rr, IsSystolicBPLessOrEqualsThan100 = sbp }).HighRisk);

    [Fact]
    public void AaO2_gradient()
    {
        // (760 - 47) * 0.21 - 40/0.8 - 90 = 9.73; expected 40/4 + 4 = 14
        var r = AaO2GradientCalculator.Calculate(new AaO2GradientInputDto
        { AtmosphericPressure = 760, PaO2 = 90, FiO2 = 21, PaCO2 = 40, AgeAsYear = 40 }, L);
        Assert.Empty(r.Warnings);
        // The gradient is 9.73 and is compared as 9.7, so the Score is kept to one decimal.
        Assert.Equal(9.7, r.Score);
        Assert.Equal(14, r.ExpectedScore);
    }

    [Fact]
    public void Murray()
    {
        // CXR 2 quadrants 2, PaO2/FiO2 150/0.6=250:1, PEEP 10:2, compliance 500/(30-10)=25:3 => 8/4
        var r = MurrayScoreCalculator.Calculate(new MurrayInputDto
        { Cxr = Cxr.TwoQuadrant, PaO2 = 150, Fio2 = 60, Peep = 10, TidalVolume = 500, Pip = 30 }, L);
        Assert.Empty(r.Warnings);
        // The Murray score is the sum of the four components divided by 4: 8 / 4 = 2.0.
        Assert.Equal(2.0, r.MurrayScore);
    }

    [Fact]
    public void Mods()
    {
        // platelets 100:1, bilirubin 30:1, creatinine 150:1, PAR 100*10/100=10:0, GCS 14:1, PaO2/FiO2 100/0.5=200:2 => 6
        var r = ModScoreCalculator.Calculate(new ModInputDto
        {
            Platelets = 100, Bilirubin = 30, Creatinine = 150, HeartRate = 100, MaxCvp = 10, MeanArterialPressure = 100,
            GlasgowComaScale = 14, Pao2 = 100, Fio2 = 50
        }, L);
        Assert.Empty(r.Warnings);
        Assert.Equal(6, r.ModScore);
        // ExpectedMR for a MOD score of 6 is 5.
        Assert.Equal(5, r.ExpectedMR);
    }

    [Fact]
    public void Nutric()
    {
        // age 60:1, APACHE 22:2, SOFA 7:1, comorbidities 2:1, days to ICU 1:1, IL-6 500:1 => 7 -> 45 %
        var r = NutricCalculator.Calculate(new NutricInputDto
        { Age = 60, Apache2 = 22, SofaScore = 7, Comorbidities = 2, IcuAdmit = 1, Il6 = 500 });
        Assert.Equal(7, r.NutricScore);
        // A NUTRIC score of 7 maps to 45 % expected mortality.
        Assert.Equal(45, r.ExpectedMR);
    }

    [Fact] // logit -3.59 + 1.09 (respiratory) + 1.18 (renal) = -1.32 -> 21.08 %
    public void Odin() => Assert.Equal(21.08, OdinCalculator.Calculate(new OdinInputDto { Respiratory = true, Renal = true }).ExpectedMR);

    [Fact]
    public void PSofa()
    {
        // 30 months: SpO2/FiO2 92/0.4=230:2, platelets 80:2, MAP 60 < 62:1, GCS 12:2, creatinine 0.7:1 => 8
        var r = PSofaCalculator.Calculate(new PSofaInputDto
        {
            Mounth = 30, SpO2 = 92, FiO2 = 40, Platelets = 80, Bilirubin = 1, MeanArterialPressure = 60,
            GlasgowComaScale = 12, Creatinine = 0.7
        }, L);
        Assert.Empty(r.Warnings);
        Assert.Equal(8, r.SofaScore);
        // pSOFA uses its own mortality bands. A score of 8 gives 10 - 15%, not the adult SOFA
        // band.
        Assert.Equal("10 - 15%", r.ExpectedMortalityRange);
    }

    [Fact]
    public void Rass() => Assert.Equal(-1, RassCalculator.Calculate(new RassInputDto { SedationScale = SedationScale.Drowsy }).RassScore);

    [Fact]
    public void Sepsis() => Assert.Equal(2, SepsisCalculator.Calculate(new SepsisInputDto
    { AlteredMentalStatus = true, SystolicBloodPressure = true }).SepsisScore);

    [Fact]
    public void Sirs()
    {
        // temperature 39 and HR 100 meet 2 SIRS criteria; infection, lactic acidosis with SBP 85, hypotension
        var r = SirsCalculator.Calculate(new SirsInputDto
        {
            Temp = 39, HeartRate = 100, RespiratoryRate = 18, Paco2 = 40, Wbc = 8000, Infection = true,
            LacticAcidosis = true, SystolicBloodPressure = 85, Hypotension = true
        });
        // A tuple comparison checks all five flags at once. The failure message then shows the
        // whole expected and actual set. With these inputs MODS is the only false flag.
        Assert.Equal((true, true, true, true, false), (r.GetSirs, r.GetSepsis, r.GetSevereSepsis, r.GetSepticShock, r.GetMods));
    }

    [Fact]
    public void Cockcroft_Gault()
    {
        // (140 - 40) * 60 / (72 * 1) * 0.85 = 70.8 -> 71
        var r = CcCalculator.Calculate(new CcInputDto { Age = 40, Gender = Gender.Female, Weight = 60, Creatinine = 1 }, L);
        Assert.Empty(r.Warnings);
        // 70.8 is asserted as 71, so the Cockcroft-Gault Score is rounded to a whole number.
        Assert.Equal(71, r.Score);
    }
}
