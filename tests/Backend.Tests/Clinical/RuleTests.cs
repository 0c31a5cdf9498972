using Lanronix.Clinical.Utils;
using Lanronix.Clinical.Utils.Dto;
using Xunit;

namespace Backend.Tests.Clinical;

/// <summary>Warnings from ClinicalResource.resx through a real localizer, error paths, and the mended formula slips.</summary>
public class RuleTests
{
    private static readonly Microsoft.Extensions.Localization.IStringLocalizer<ClinicalResource> L = ClinicalLocalizer.Instance;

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
        Assert.Contains(text, warnings);
    }

    [Fact]
    public void Every_Ema_property_key_has_a_resx_text()
    {
        var data = new EmaInputDto();
        foreach (var p in typeof(EmaInputDto).GetProperties()) p.SetValue(data, 2d);

        var warnings = EmaCalculator.Calculate(data, L).Warnings;

        Assert.Equal(12, warnings.Count);
        Assert.All(warnings, w => Assert.EndsWith(" value must be between 0 and 1!", w));
    }

    [Fact]
    public void Null_input_or_localizer_throws()
    {
        Assert.Throws<ArgumentNullException>(() => SofaCalculator.Calculate(null, L));
        Assert.Throws<ArgumentNullException>(() => SofaCalculator.Calculate(new SofaInputDto(), null));
    }

    // --- mended slips: each case below came out wrong before the fix ---

    [Fact] // FiO2 given as the fraction 1.0 was divided by 100 (old: -132.9)
    public void AaO2_gradient_takes_fio2_fraction_of_one_as_is() => Assert.Equal(573, AaO2GradientCalculator.Calculate(
        new AaO2GradientInputDto { AtmosphericPressure = 760, PaO2 = 90, FiO2 = 1.0, PaCO2 = 40 }, L).Score);

    [Fact] // PAR 82*25/100 = 20.5 is in the 3-point band 20.1-30 (old: 4); every other item scores 0
    public void Mods_par_of_20_5_scores_3() => Assert.Equal(3, ModScoreCalculator.Calculate(new ModInputDto
    {
        Platelets = 150, Bilirubin = 10, Creatinine = 80, HeartRate = 82, MaxCvp = 25, MeanArterialPressure = 100,
        GlasgowComaScale = 15, Pao2 = 400, Fio2 = 100
    }, L).ModScore);

    [Fact] // heart rate 250 at 10 years adds 10 points (old: HR never counted, 5)
    public void Pelod_counts_heart_rate() => Assert.Equal(15, PelodScoreCalculator.Calculate(CalculatorTests.PelodInput(250), L).PelodScore);

    [Fact] // PO2 40 mmHg / FiO2 100 % = 0.4 -> 16 points (old: 40 / 1 = 40 -> 0); every other item scores 0
    public void Snap2_po2_over_fio2_percent() => Assert.Equal(16, Snap2Calculator.Calculate(new Snap2InputDto
    {
        AverageArterialPressure = 40, MinimumTemperature = 37, Po2 = 40, Fio2 = 100, MinimumPlasmapH = 7.3, Diuresis = 2,
        ApgarScore = 8, BirthWeight = 1500, Hypotrophy = 5
    }, L).Snap2Score);
}
