/*
 * Exercises the clinical score calculators through the localizer the hosts use. One group checks
 * that missing or out-of-range input puts a given warning text in the result's Warnings list.
 * Another checks that a null input or localizer throws. The rest check exact scores for chosen
 * inputs. Each calculator is called as a static Calculate(input, localizer) returning its Warnings
 * and a score property; SirsCalculator alone takes no localizer. Expected texts are exact English
 * strings, so they must match what the localizer returns in the test culture.
 */
using Lanronix.Clinical.Utils;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;
using Xunit;

namespace Backend.Tests.Clinical;

/// <summary>Warnings from ClinicalResource.resx through a real localizer, error paths, and the mended formula slips.</summary>
public class RuleTests
{
    /// <summary>
    /// One static localizer shared by every test, so its resource manager is built once and not per
    /// case.
    /// </summary>
    private static readonly Microsoft.Extensions.Localization.IStringLocalizer<ClinicalResource> L = ClinicalLocalizer.Instance;

    /// <summary>
    /// Each row names a calculator key and one text that must be among its warnings. A key can
    /// repeat, as "Saps" does, because one bad input raises several warnings at once and each row
    /// checks only one of them.
    /// </summary>
    [Theory]
    [InlineData("Saps", "Type of admission type must be entered!")]            // null AdmissionType
    [InlineData("Saps", "Posioning cannot be empty")]                          // null HasPoisoning
    [InlineData("Sofa", "Hypo tension existence or non existence is not valid!")]
    [InlineData("Sofa", "MAP or vazo should be entered！")]
    [InlineData("Euro", "Gender cannot be empty")]
    [InlineData("Cc", "Weight cannot be empty")]
    [InlineData("Apache", "FiO2 is not valid!")]
    [InlineData("Apache", "Arterial-pH and HCO3 must be entered to calculate APACHE III Score")]
    [InlineData("Prism", "Heart rate is not valid!")]
    [InlineData("Snap2", "Birth weight value is not valid!")]
    [InlineData("Gfr", "Age value is not valid!")]
    [InlineData("Gfr", "Serum creatinine is not valid")] // creatinine 0 passed (< 0) and gave an infinite GFR: 500 at the API
    [InlineData("Murray", "Tidal volume must be positive and no zero")]
    [InlineData("Mod", "No Ventilation Error!")]
    // keys that the code uses and ClinicalResource.Designer.cs lacks
    [InlineData("Pelod", "GCS is not valid!")]
    [InlineData("Pelod", "PaO2/FiO2 is not valid!")]
    [InlineData("Pelod", "WBC is not valid!")]
    [InlineData("Pelod", "AST is not valid!")]
    [InlineData("Pelod", "PT is not valid!")]
    [InlineData("AaO2", "PaO2 is not valid!")]
    [InlineData("AaO2", "Atmospheric pressure is too low!")]
    [InlineData("PSofa", "PaO2 (or SpO2) or FiO2 is not valid!")]
    [InlineData("PSofaBoth", "PaO2 and SpO2 cannot be filled at the same time!")]
    [InlineData("Ema", "Body temperature value must be between 0 and 1!")]   // Ema builds <Property>IsInvalid
    public void Missing_or_invalid_input_returns_its_resx_text(string calculator, string text)
    {
        // Most cases pass a fresh DTO so that every unset or zero field trips its check. A few set
        // one field to reach a particular check: Prism gets heart rate 0, Pelod gets GCS 16 (above
        // the scale's top of 15), PSofaBoth fills both PaO2 and SpO2, and Ema gets a body
        // temperature of 2, outside 0 to 1. An unknown key throws, so a mistyped row fails instead
        // of passing unchecked.
        List<string> warnings = calculator switch
        {
            "Saps" => SapsCalculator.Calculate(new SapsInputDto(), L).Warnings,
            "Sofa" => SofaCalculator.Calculate(new SofaInputDto(), L).Warnings,
            "Euro" => EuroScoreCalculator.Calculate(new EuroInputDto(), L).Warnings,
            "Cc" => CcCalculator.Calculate(new CcInputDto(), L).Warnings,
            "Apache" => ApacheCalculator.Calculate(new ApacheInputDto(), L).Warnings,
            "Prism" => PrismCalculator.Calculate(new PrismInputDto { HeartRate = 0 }, L).Warnings,
            "Snap2" => Snap2Calculator.Calculate(new Snap2InputDto(), L).Warnings,
            "Gfr" => GfrMdrdCalculator.Calculate(new GfrInputDto(), L).Warnings,
            "Murray" => MurrayScoreCalculator.Calculate(new MurrayInputDto(), L).Warnings,
            "Mod" => ModScoreCalculator.Calculate(new ModInputDto(), L).Warnings,
            "Pelod" => PelodScoreCalculator.Calculate(new PelodInputDto { GlaskowComaScale = 16 }, L).Warnings,
            "AaO2" => AaO2GradientCalculator.Calculate(new AaO2GradientInputDto(), L).Warnings,
            "PSofa" => PSofaCalculator.Calculate(new PSofaInputDto(), L).Warnings,
            "PSofaBoth" => PSofaCalculator.Calculate(new PSofaInputDto { PaO2 = 80, SpO2 = 95, FiO2 = 40 }, L).Warnings,
            "Ema" => EmaCalculator.Calculate(new EmaInputDto { BodyTemperature = 2 }, L).Warnings,
            _ => throw new ArgumentOutOfRangeException(nameof(calculator))
        };
        // Contains on a list compares whole strings, so each text must match exactly, down to
        // punctuation such as the full-width exclamation mark in the Sofa row.
        Assert.Contains(text, warnings);
    }

    [Fact]
    public void Every_Ema_property_key_has_a_resx_text()
    {
        var data = new EmaInputDto();
        // Reflection sets every public property to the boxed double 2.0; a property that cannot
        // take a double would make SetValue throw before the calculator runs.
        foreach (var p in typeof(EmaInputDto).GetProperties()) p.SetValue(data, 2d);

        var warnings = EmaCalculator.Calculate(data, L).Warnings;

        // The count must equal the number of properties that yield a warning, so adding a checked
        // property to EmaInputDto changes this figure.
        Assert.Equal(12, warnings.Count);
        // Each warning must end in the shared range suffix, whatever property name comes in front
        // of it.
        Assert.All(warnings, w => Assert.EndsWith(" value must be between 0 and 1!", w));
    }

    [Fact]
    public void Null_input_or_localizer_throws()
    {
        // Both arguments are checked, each with its own call; only Sofa is used as the example.
        Assert.Throws<ArgumentNullException>(() => SofaCalculator.Calculate(null, L));
        Assert.Throws<ArgumentNullException>(() => SofaCalculator.Calculate(new SofaInputDto(), null));
    }

    // --- mended slips: each case below came out wrong before the fix ---

    [Fact] // FiO2 given as the fraction 1.0 was divided by 100 (old: -132.9)
    public void AaO2_gradient_takes_fio2_fraction_of_one_as_is() => Assert.Equal(573, AaO2GradientCalculator.Calculate(
        new AaO2GradientInputDto { AtmosphericPressure = 760, PaO2 = 90, FiO2 = 1.0, PaCO2 = 40 }, L).Score);

    /// <summary>
    /// PAR is heart rate times CVP over mean pressure: 82 * 25 / 100 = 20.5. The other values are
    /// chosen to score 0, so the total of 3 is the PAR item alone.
    /// </summary>
    [Fact] // PAR 82*25/100 = 20.5 is in the 3-point band 20.1-30 (old: 4); every other item scores 0
    public void Mods_par_of_20_5_scores_3() => Assert.Equal(3, ModScoreCalculator.Calculate(new ModInputDto
    {
        Platelets = 150, Bilirubin = 10, Creatinine = 80, HeartRate = 82, MaxCvp = 25, MeanArterialPressure = 100,
        GlasgowComaScale = 15, Pao2 = 400, Fio2 = 100
    }, L).ModScore);

    /// <summary>
    /// The input comes from CalculatorTests.PelodInput. The expected 15 is the 10 points for a
    /// heart rate of 250 plus 5 from that helper's other values.
    /// </summary>
    [Fact] // heart rate 250 at 10 years adds 10 points (old: HR never counted, 5)
    public void Pelod_counts_heart_rate() => Assert.Equal(15, PelodScoreCalculator.Calculate(CalculatorTests.PelodInput(250), L).PelodScore);

    /// <summary>
    /// FiO2 is taken as a percentage here, so 40 / 100 gives a ratio of 0.4. This lands in the same
    /// 16-point band that 0.995 reaches in the fractional test below.
    /// </summary>
    [Fact] // PO2 40 mmHg / FiO2 100 % = 0.4 -> 16 points (old: 40 / 1 = 40 -> 0); every other item scores 0
    public void Snap2_po2_over_fio2_percent() => Assert.Equal(16, Snap2Calculator.Calculate(new Snap2InputDto
    {
        AverageArterialPressure = 40, MinimumTemperature = 37, Po2 = 40, Fio2 = 100, MinimumPlasmapH = 7.3, Diuresis = 2,
        ApgarScore = 8, BirthWeight = 1500, Hypotrophy = 5
    }, L).Snap2Score);

    /// <summary>
    /// The expected 38 is 11 for urine + 6 for medical admission + 12 for age 65 + 9 for
    /// ventilation, so every other item must score 0. The ventilation ratio is PaO2 80 over Fio2
    /// 0.5 = 160; SAPS takes Fio2 as a fraction, unlike the percentage Mods and Snap2 use.
    /// </summary>
    [Fact] // anuria is < 0.5 L/day, 11 points (old: refused as invalid, no score); medical 6, age 65: 12, MV 160: 9
    public void Saps_scores_an_urine_output_of_0() => Assert.Equal(38, SapsCalculator.Calculate(new SapsInputDto
    {
        AdmissionType = TypeOfAdmission.Medical, Age = 65, Temperature = 38, Urea = 5, Sodium = 140, SystolicBloodPressure = 120,
        TypeOfVentilation = VentilationType.MV, PaO2 = 80, Fio2 = 0.5, WBC = 10000, HCO3 = 24, GlasgowComaScale = 15, HeartRate = 80,
        UrineOutput = 0, Potassium = 4, Bilirubin = 1, Gender = Gender.Male, LengthOfStayBeforeIcu = 0,
        TrasferDepartment = HospitalDepartment.Emergency, ClinicalCategory = ClinicalCategory.Other, HasPoisoning = false
    }, L).SapsScore);

    [Fact] // severe sepsis is sepsis (SIRS and infection) with lactic acidosis or SBP < 90 (old: SIRS with both)
    public void Severe_sepsis_needs_infection_and_either_sign()
    {
        // Temperature 39 and heart rate 100 meet two of the four SIRS criteria, while respiratory
        // rate 18, PaCO2 40 and WBC 8000 meet none. Lactic acidosis is always set, so only
        // infection and systolic pressure vary between the calls.
        SirsInputDto Input(bool infection, int sbp) => new()
        { Temp = 39, HeartRate = 100, RespiratoryRate = 18, Paco2 = 40, Wbc = 8000, Infection = infection, LacticAcidosis = true, SystolicBloodPressure = sbp };

        // Without infection there is no sepsis, so even lactic acidosis together with SBP 85 gives
        // no severe sepsis.
        Assert.False(SirsCalculator.Calculate(Input(false, 85)).GetSevereSepsis);
        // With infection, lactic acidosis alone is enough, even though SBP 120 is normal.
        Assert.True(SirsCalculator.Calculate(Input(true, 120)).GetSevereSepsis);
    }

    [Fact] // LVEF 30.5 lies in the moderate band (old: no band, ArgumentException); creatinine 0 gave an infinite clearance
    public void EuroScore_takes_a_fractional_lvef_and_refuses_a_creatinine_of_0()
    {
        EuroInputDto Input(double lvef, double creatinine) => new()
        {
            Age = 70, Gender = Gender.Male, PlasmaCreatinine = creatinine, Weight = 72, Nyha = Nyha.ClassI, Lvef = lvef,
            Urgency = Urgency.Elective, WeightOfIntervention = WeightOfIntervention.IsolatedCabg
        };

        // The logit sums to -4.3922197; e^x / (1 + e^x) gives 0.01222, reported as the percentage
        // 1.22. Assert.Equal on doubles is exact, so the calculator must already round to two
        // decimals.
        Assert.Equal(1.22, EuroScoreCalculator.Calculate(Input(30.5, 88.4), L).EuroScore); // logit -4.7072849 + 0.3150652
        // A creatinine of 0 must come back as this warning, not as a score; other warnings may
        // accompany it.
        Assert.Contains("Serum creatinine is not valid", EuroScoreCalculator.Calculate(Input(60, 0), L).Warnings);
    }

    [Fact] // values between the old integer bands scored the worst, 4: bilirubin 20.5 -> 1, PEEP 5.5 -> 1, PO2/FiO2 0.995 -> 16
    public void Fractional_values_between_bands_get_the_next_band()
    {
        // Bilirubin 20.5 lies between the old integer bands and now scores 1; the other values
        // score 0, so the whole score is 1.
        Assert.Equal(1, ModScoreCalculator.Calculate(new ModInputDto
        {
            Platelets = 150, Bilirubin = 20.5, Creatinine = 80, HeartRate = 80, MaxCvp = 10, MeanArterialPressure = 100,
            GlasgowComaScale = 15, Pao2 = 400, Fio2 = 100
        }, L).ModScore);
        // The score averages four items: 1 for one CXR quadrant, 1 for PEEP 5.5, 0 for the oxygen
        // ratio 400 / 100, and 0 for compliance. That gives (1 + 1) / 4 = 0.5.
        Assert.Equal(0.5, MurrayScoreCalculator.Calculate(new MurrayInputDto
        { Cxr = Cxr.OneQuadrant, PaO2 = 400, Fio2 = 100, Peep = 5.5, TidalVolume = 1000, Pip = 15 }, L).MurrayScore);
        // Po2 99.5 over Fio2 100 gives 0.995, still below 1, so the oxygen item alone gives 16.
        Assert.Equal(16, Snap2Calculator.Calculate(new Snap2InputDto
        {
            AverageArterialPressure = 40, MinimumTemperature = 37, Po2 = 99.5, Fio2 = 100, MinimumPlasmapH = 7.3, Diuresis = 2,
            ApgarScore = 8, BirthWeight = 1500, Hypotrophy = 5
        }, L).Snap2Score);
    }

    /// <summary>
    /// PaO2 and FiO2 of 0 make the ratio 0/0. Calculate must return normally and report it in
    /// Warnings, or Contains never runs.
    /// </summary>
    [Fact] // the check compared the 1-4 respiratory score with 0...700, and 0/0 threw
    public void Casus_warns_of_an_oxygen_ratio_it_cannot_take() => Assert.Contains("Allowed values: 0...700 for Resp Score",
        CasusAdditiveCalculator.Calculate(new CasusAdditiveInputDto
        {
            LacticAcid = 3, HeartRate = 100, MaxCvp = 10, MeanArterialPressure = 80, IsIntubated = true, Pao2 = 0, Fio2 = 0,
            Creatinine = 1.5, Bilirubin = 2, Platelets = 100, NeurologicalState = NeurologicalState.ConfusedConversation
        }, L).Warnings);
}
