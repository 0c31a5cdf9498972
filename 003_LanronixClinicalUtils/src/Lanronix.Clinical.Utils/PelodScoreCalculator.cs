/*
 * Scores a PELOD record by validating the input, summing points from twelve separate
 * organ-function checks, and turning the total into a rounded percentage. Calculate is the only
 * entry point. It stores the localizer in a static field, runs Validate, and then either returns
 * only the warnings or fills in PelodScore and PredictedDeathRate. Age comes in as days.
 * DayToMonth and MonthToYear turn it into whole months and years by integer division, and the
 * age-banded checks use those values.
 */
using Lanronix.Clinical.Utils.Dto;
using Microsoft.Extensions.Localization;

namespace Lanronix.Clinical.Utils;

public static class PelodScoreCalculator
{
    /// <summary>
    /// Shared by every call: Calculate assigns it before Validate reads it, so Validate depends on
    /// Calculate having run first.
    /// </summary>
    private static IStringLocalizer<ClinicalResource> _localizer;

    public static PelodResultDto Calculate(PelodInputDto data, IStringLocalizer<ClinicalResource> localizer)
    {
        if (data == null) throw new ArgumentNullException(nameof(data));
         _localizer  = localizer ?? throw new ArgumentNullException(nameof(localizer));

        var pelodResultDto = new PelodResultDto();

        // Any warning stops the calculation, so a result with warnings carries no score and no
        // death rate.
        var validationWarnings = Validate(data);
        if (validationWarnings.Any())
        {
            pelodResultDto.Warnings.AddRange(validationWarnings);
            return pelodResultDto;
        }

        var pelodScore = CalcPelodScore(data);
        pelodResultDto.PelodScore = pelodScore;
        pelodResultDto.PredictedDeathRate = CalcPredictedDeathRate(pelodScore);

        return pelodResultDto;
    }

    private static int CalcPelodScore(PelodInputDto model)
    {
        var result = 0;

        result += CalcSystolicBloodPressure(DayToMonth(model.AgeAsDay), model.SystolicBloodPressure);
        // GetValueOrDefault turns a missing heart rate into 0, which scores 0 points.
        result += CalcHR(DayToMonth(model.AgeAsDay), model.HeartRate.GetValueOrDefault());
        result += CalcGlaskowComaScale(model.GlaskowComaScale);
        result += CalcPupillaryReactions(model.PupilReflex);
        result += CalcSGOT(model.AST);
        result += CalcProthrombinTimeOrINR(model.PT);
        result += CalcPaO2DivideFiO2(model.PaO2DivideFiO2);
        result += CalcPaCO2(model.PaCO2);
        result += CalcMechanicalVentilation(model.MechanicalVentilation);
        result += CalcWBC(model.WBC);
        result += CalcPlatelets(model.Platelets);
        result += CalcCreatinine(model.AgeAsDay, DayToMonth(model.AgeAsDay), model.Creatinine);

        return result;
    }

    private static double CalcPredictedDeathRate(int score)
    {
        // The logistic of -7.64 + 0.3·score, as a percentage to one decimal place. For example, a
        // score of 10 gives -4.64, then 1/(1+e^4.64) ≈ 0.0096, which returns 1.0.
        var partialValue = -7.64 + 0.3 * score;

        var alive = 1 / (1 + Math.Pow(Math.E, -partialValue));

        return Math.Round(alive * 100, 1);
    }

    private static int CalcHR(int ageAsMonth, double value)
    {
        var ageAsYear = MonthToYear(ageAsMonth);

        // Age in whole years: for example, 4000 days gives 133 months, which is 11 years, so the
        // 195 limit applies.
        if (ageAsYear < 12)
        {
            if (value <= 195) return 0;
            if (value > 195) return 10;
        }

        if (ageAsYear >= 12)
        {
            if (value <= 150) return 0;
            if (value > 150) return 10;
        }

        return 0;
    }

    private static int CalcSystolicBloodPressure(int ageAsMonth, double value)
    {
        var ageAsYear = MonthToYear(ageAsMonth);

        // Months under 1 means fewer than 30 days, because DayToMonth divides by 30.
        if (ageAsMonth < 1)
        {
            if (value > 65) return 0;
            if (value is >= 35 and <= 65) return 10;
            if (value < 35) return 20;
        }
        else if (ageAsMonth >= 1 && ageAsYear < 1)
        {
            if (value > 75) return 0;
            if (value is >= 35 and <= 75) return 10;
            if (value < 35) return 20;
        }
        else if (ageAsYear >= 1 && ageAsYear < 12)
        {
            if (value > 85) return 0;
            if (value is >= 45 and <= 85) return 10;
            if (value < 45) return 20;
        }
        else if (ageAsYear >= 12)
        {
            if (value > 95) return 0;
            if (value is >= 55 and <= 95) return 10;
            if (value < 55) return 20;
        }

        return 0;
    }

    private static int CalcGlaskowComaScale(double value)
    {
        // Values that fall between the bands, such as 11.5, and values of 0, which Validate
        // accepts, match no band and score 0.
        if (value is >= 12 and <= 15) return 0;
        if (value is >= 7 and <= 11) return 1;
        if (value is >= 4 and <= 6) return 10;
        if (value is >= 1 and <= 3) return 20;

        return 0;
    }

    private static int CalcPupillaryReactions(Enums.PupilReflex value) => value switch
    {
        Enums.PupilReflex.BilateralReceiving => 0,
        Enums.PupilReflex.UnilateralReceiving => 1,
        Enums.PupilReflex.BilateralNotReceiving => 10
    };

    private static int CalcSGOT(double value)
    {
        if (value < 950) return 0;
        if (value >= 950) return 1;

        return 0;
    }

    private static int CalcProthrombinTimeOrINR(double pt)
    {
        if (pt > 60) return 0;
        // Here the lower value scores: a PT of 60 or less adds 1 point.
        if (pt <= 60) return 1;

        return 0;
    }

    private static int CalcPaO2DivideFiO2(double value)
    {
        if (value > 70) return 0;
        if (value <= 70) return 10;

        return 0;
    }

    private static int CalcPaCO2(double value)
    {
        if (value <= 90) return 0;
        if (value > 90) return 10;

        return 0;
    }

    private static int CalcMechanicalVentilation(bool value)
        => value ? 1 : 0;

    private static int CalcWBC(double value)
    {
        // A value of exactly 4500 is caught here first, so the 1500–4500 band only scores values
        // below 4500.
        if (value >= 4500) return 0;
        if (value is >= 1500 and <= 4500) return 1;
        if (value < 1500) return 10;

        return 0;
    }

    private static int CalcPlatelets(double value)
    {
        if (value >= 35000) return 0;
        if (value < 35000) return 1;

        return 0;
    }

    /// <summary>
    /// Takes the age in both days and months because the first band (under 7 days) is finer than
    /// whole months.
    /// </summary>
    private static int CalcCreatinine(int ageAsDay, int ageAsMont, double value)
    {
        var ageAsYear = MonthToYear(ageAsMont);

        // Bands and limits: under 7 days, 140; 7 days to under 1 year, 55; 1 to 11 years, 100; 12
        // years or more, 140. For example, 400 days is 13 months, which is 1 year, so the limit is
        // 100.
        if (ageAsDay < 7 && value < 140) return 0;
        if (ageAsDay < 7 && value >= 140) return 10;

        if (ageAsDay >= 7 && ageAsYear < 1 && value < 55) return 0;
        if (ageAsDay >= 7 && ageAsYear < 1 && value >= 55) return 10;

        if (ageAsYear >= 1 && ageAsYear < 12 && value < 100) return 0;
        if (ageAsYear >= 1 && ageAsYear < 12 && value >= 100) return 10;

        if (ageAsYear >= 12 && value < 140) return 0;
        if (ageAsYear >= 12 && value >= 140) return 10;

        return 0;
    }

    private static int MonthToYear(int month)
    {
        // Truncating division: 11 months gives 0 years and 12 months gives 1 year.
        return month / 12;
    }

    private static int DayToMonth(int day)
    {
        // Treats every month as 30 days, so 359 days gives 11 months and 360 days gives 12.
        return day / 30;
    }

    private static List<string> Validate(PelodInputDto data)
    {
        // Checks run independently, so every failing field adds its own localized message rather
        // than stopping at the first one.
        var validationResult = new List<string>();

        if (data.AgeAsDay < 0) validationResult.Add(_localizer["AgeIsInvalid"]);
        if (data.GlaskowComaScale < 0 || data.GlaskowComaScale > 15) validationResult.Add(_localizer["GCSIsInvalid"]);
        if (data.SystolicBloodPressure <= 0) validationResult.Add(_localizer["SystolicBloodPressureIsInvalid"]);
        if (data.Creatinine <= 0) validationResult.Add(_localizer["CreatinineIsInvalid"]);
        if (data.PaO2DivideFiO2 <= 0) validationResult.Add(_localizer["PaO2DivideFiO2IsInvalid"]);
        if (data.PaCO2 <= 0) validationResult.Add(_localizer["PaCO2IsInvalid"]);
        if (data.WBC <= 0) validationResult.Add(_localizer["WBCIsInvalid"]);
        if (data.WBC <= 0) validationResult.Add(_localizer["WBCIsInvalid"]);
        if (data.AST <= 0) validationResult.Add(_localizer["ASTIsInvalid"]);
        if (data.PT <= 0) validationResult.Add(_localizer["PTIsInvalid"]);

        return validationResult;
    }
}
