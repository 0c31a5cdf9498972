/*
 * Scores a PRISM record from optional vital signs and lab values, then derives two logistic
 * mortality percentages from the score and the age in months. Calculate stores the localizer in a
 * static field, and Validate reads it to build localized warnings. Any warning ends the call, and
 * the result holds only those warnings. Otherwise CalculatePrismScore adds up the per-parameter
 * indexes, with each missing input contributing 0. The two mortality formulas then use that total.
 * IsNewBorn (0 to 12 months inclusive) decides which age bands the blood pressure, heart rate and
 * respiratory rate indexes use.
 */
using Lanronix.Clinical.Utils.Dto;
using Microsoft.Extensions.Localization;

namespace Lanronix.Clinical.Utils;

public static class PrismCalculator
{
    /// <summary>
    /// Assigned by each Calculate call before Validate uses it.
    /// </summary>
    private static IStringLocalizer<ClinicalResource> _localizer;

    public static PrismResultDto Calculate(PrismInputDto data, IStringLocalizer<ClinicalResource> localizer)
    {
        if (data == null) throw new ArgumentNullException(nameof(data));
        _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));

        var prismResultDto = new PrismResultDto();

        var validationWarnings = Validate(data);
        if (validationWarnings.Any())
        {
            prismResultDto.Warnings.AddRange(validationWarnings);
            return prismResultDto;
        }

        prismResultDto.PrismScore = CalculatePrismScore(data);
        prismResultDto.ExpectedMortalityRate =
            CalculateExpectedMortalityRate(prismResultDto.PrismScore, data.AgeAsMonth);
        // Uses the same score and age, with an extra -0.433 term, so it always comes out lower
        // than ExpectedMortalityRate.
        prismResultDto.ExpectedMortalityRatePO =
            CalculateExpectedMortalityRatePO(prismResultDto.PrismScore, data.AgeAsMonth);

        return prismResultDto;
    }

    private static int CalcPotassiumIndex(double potassium)
    {
        // Points are given at both ends: below 3 and above 7.5 score 5, and 3–3.5 and 6.5–7.5
        // score 1. Values strictly between 3.5 and 6.5 score 0.
        if (potassium < 3)
            return 5;

        if (potassium >= 3 && potassium <= 3.5)
            return 1;

        if (potassium >= 6.5 && potassium <= 7.5)
            return 1;

        if (potassium > 7.5)
            return 5;

        return 0;
    }

    private static int CalcGlucoseIndex(double glucose)
    {
        // For values that are too low or too high: below 40 or above 400 scores 8, 40–60 or
        // 250–400 scores 4, and anything between 60 and 250 scores 0.
        if (glucose < 40)
            return 8;

        if (glucose >= 40 && glucose <= 60)
            return 4;

        if (glucose >= 250 && glucose <= 400)
            return 4;

        if (glucose > 400)
            return 8;

        return 0;
    }

    private static int CalcHco3Index(int HCO3)
    {
        if (HCO3 < 16 || HCO3 > 32)
            return 3;

        return 0;
    }

    private static int CalcCalciumIndex(double calcium)
    {
        // Below 7 or above 15 scores 6, 7–8 or 12–15 scores 2, and values between 8 and 12 score
        // 0.
        if (calcium < 7)
            return 6;

        if (calcium >= 7 && calcium <= 8)
            return 2;

        if (calcium >= 12 && calcium <= 15)
            return 2;

        if (calcium > 15)
            return 6;

        return 0;
    }

    private static int CalcPaCO2Index(int Pa_CO2)
    {
        if (Pa_CO2 >= 51 && Pa_CO2 <= 65)
            return 1;

        if (Pa_CO2 > 65)
            return 5;

        return 0;
    }

    private static int CalcPaO2FIO2Index(double PaO2, double Fio2)
    {
        // FiO2 is a percentage, so it is divided by 100 first. For example, PaO2 80 with FiO2 40
        // gives 80/0.4 = 200, which scores 2. Validate rejects an FiO2 of 0 or less before this
        // point.
        var ratio = PaO2 / (Fio2 / 100);

        if (ratio >= 200 && ratio <= 300)
            return 2;

        if (ratio < 200)
            return 3;

        return 0;
    }

    private static int CalcPtPttIndex(double Pt, double Ptt)
    {
        // For example, PT 30 with PTT 18 gives a ratio of about 1.67, which scores 2. Validate
        // keeps PTT positive whenever it is present.
        var ratio = Pt / Ptt;

        if (ratio > 1.5)
            return 2;

        return 0;
    }

    private static bool IsNewBorn(int ageAsMonth)
    {
        if (ageAsMonth >= 0 && ageAsMonth <= 12)
            return true;

        return false;
    }

    private static int CalcDiastolicBloodPressureIndex(int diastolicBloodPressure)
    {
        if (diastolicBloodPressure < 110)
            return 0;

        return 6;
    }

    private static int CalcSystolicBloodPressureIndex(int systolicBloodPressure, int ageAsMonth)
    {
        // The first band covers up to 12 months inclusive, because IsNewBorn includes month 12.
        if (IsNewBorn(ageAsMonth))
        {
            if (systolicBloodPressure > 160)
                return 6;

            if (systolicBloodPressure >= 130 && systolicBloodPressure <= 160)
                return 2;

            if (systolicBloodPressure >= 66 && systolicBloodPressure <= 129)
                return 0;

            if (systolicBloodPressure >= 55 && systolicBloodPressure <= 65)
                return 2;

            if (systolicBloodPressure >= 40 && systolicBloodPressure <= 54)
                return 6;
        }

        if (!IsNewBorn(ageAsMonth))
        {
            if (systolicBloodPressure > 200)
                return 6;

            if (systolicBloodPressure >= 150 && systolicBloodPressure <= 200)
                return 2;

            if (systolicBloodPressure >= 76 && systolicBloodPressure <= 149)
                return 0;

            if (systolicBloodPressure >= 65 && systolicBloodPressure <= 75)
                return 2;

            if (systolicBloodPressure >= 50 && systolicBloodPressure <= 64)
                return 6;
        }

        // Reached when no band matches, for example a systolic pressure of 35 at 6 months or 45 at
        // 5 years, so these score 7.
        return 7;
    }

    private static int CalcHeartRateIndex(int heartRate, int ageAsMonth)
    {
        if (IsNewBorn(ageAsMonth))
        {
            // The boundary values (90 and 160 here, 80 and 150 below) match neither test and fall
            // through to the final 0.
            if (heartRate > 160 || heartRate < 90)
                return 4;

            if (heartRate >= 91 && heartRate <= 159)
                return 0;
        }

        if (!IsNewBorn(ageAsMonth))
        {
            if (heartRate > 150 || heartRate < 80)
                return 4;

            if (heartRate >= 81 && heartRate <= 149)
                return 0;
        }

        return 0;
    }

    private static int CalcRespiratoryRateIndex(int respiratoryRate, int ageAsMonth, bool apnea)
    {
        // Apnea scores 5 whatever the rate. CalculatePrismScore only calls this method when a
        // respiratory rate is present, so apnea alone adds nothing.
        if (apnea)
            return 5;

        {
            if (IsNewBorn(ageAsMonth))
            {
                if (respiratoryRate >= 61 && respiratoryRate <= 90)
                    return 1;
                if (respiratoryRate > 90)
                    return 5;
            }
            else
            {
                if (respiratoryRate >= 51 && respiratoryRate <= 70)
                    return 1;
                if (respiratoryRate > 70)
                    return 5;
            }
        }

        return 0;
    }

    private static int CalcGlasgowComaScaleIndex(int glasgow)
    {
        if (glasgow < 8)
            return 6;

        return 0;
    }

    private static int CalcPupilReactionIndex(Enums.PupilReaction pupilReaction)
    {
        if (pupilReaction == Enums.PupilReaction.FixedandDilated)
            return 10;

        // Any reaction other than FixedandDilated still scores 4.
        return 4;
    }

    private static int CalcTotalBilirubinIndex(double totalBilirubin, int ageAsMonth)
    {
        // Only patients older than 1 month get bilirubin points; at 0 or 1 month the index is
        // always 0.
        if (ageAsMonth > 1 && totalBilirubin > 3.5)
        {
            return 6;
        }

        return 0;
    }

    private static double CalculateExpectedMortalityRatePO(int prismScore, int ageAsMonth)
    {
        // Logistic of 0.207·score - 0.005·ageMonths - 0.433 - 4.782. For example, score 10 at 24
        // months gives -3.265, about 3.7%.
        var partialValue = 0.207 * prismScore - 0.005 * ageAsMonth - 0.433 - 4.782;

        var result = Math.Pow(Math.E, partialValue) / (1 + Math.Pow(Math.E, partialValue));

        return Math.Round(result * 100, 1);
    }

    private static double CalculateExpectedMortalityRate(int prismScore, int ageAsMonth)
    {
        // For example, score 10 at 24 months gives -2.832, then e^-2.832/(1+e^-2.832) ≈ 0.0556,
        // which returns 5.6.
        var partialValue = 0.207 * prismScore - 0.005 * ageAsMonth - 4.782;

        var result = Math.Pow(Math.E, partialValue) / (1 + Math.Pow(Math.E, partialValue));

        return Math.Round(result * 100, 1);
    }

    private static int CalculatePrismScore(PrismInputDto data)
    {
        // Each index is added only when its input has a value. A null adds 0 rather than causing a
        // warning.
        var result = data.Potassium is null ? 0 : CalcPotassiumIndex(data.Potassium.GetValueOrDefault());
        result += data.Calcium is null ? 0 : CalcCalciumIndex(data.Calcium.GetValueOrDefault());
        result += data.DiastolicBloodPressure is null
            ? 0
            : CalcDiastolicBloodPressureIndex(data.DiastolicBloodPressure.GetValueOrDefault());
        result += data.GlasgowComaScale is null ? 0 : CalcGlasgowComaScaleIndex(data.GlasgowComaScale.GetValueOrDefault());
        result += data.Glucose is null ? 0 : CalcGlucoseIndex(data.Glucose.GetValueOrDefault());
        result += data.Hco3 is null ? 0 : CalcHco3Index(data.Hco3.GetValueOrDefault());
        result += data.HeartRate is null
            ? 0
            : CalcHeartRateIndex(data.HeartRate.GetValueOrDefault(), data.AgeAsMonth);
        result += data.PaCO2 is null ? 0 : CalcPaCO2Index(data.PaCO2.GetValueOrDefault());
        // Both paired indexes (PaO2/FiO2 and PT/PTT) need both of their values; if either is
        // missing, the pair contributes 0.
        result += data.PaO2 is not null && data.Fio2 is not null
            ? CalcPaO2FIO2Index(data.PaO2.GetValueOrDefault(), data.Fio2.GetValueOrDefault())
            : 0;
        result += data.Pt is not null && data.Ptt is not null
            ? CalcPtPttIndex(data.Pt.GetValueOrDefault(), data.Ptt.GetValueOrDefault())
            : 0;
        result += data.RespiratoryRate is null
            ? 0
            : CalcRespiratoryRateIndex(data.RespiratoryRate.GetValueOrDefault(), data.AgeAsMonth, data.Apnea);
        result += data.SystolicBloodPressure is null
            ? 0
            : CalcSystolicBloodPressureIndex(data.SystolicBloodPressure.GetValueOrDefault(), data.AgeAsMonth);
        result += data.TotalBilirubin is null
            ? 0
            : CalcTotalBilirubinIndex(data.TotalBilirubin.GetValueOrDefault(), data.AgeAsMonth);
        result += data.PupilReaction is null ? 0 : CalcPupilReactionIndex(data.PupilReaction.GetValueOrDefault());

        return result;
    }

    private static List<string> Validate(PrismInputDto data)
    {
        var validationResult = new List<string>();

        // The inputs are nullable, and a lifted comparison with null is false, so missing values
        // never add a warning. Age must be 0–228 months.
        if (data.AgeAsMonth < 0 || data.AgeAsMonth > 228) validationResult.Add(_localizer["AgeIsInvalid"]);
        if (data.GlasgowComaScale < 3 || data.GlasgowComaScale > 15) validationResult.Add(_localizer["GCSInvalid"]);
        if (data.Fio2 <= 0) validationResult.Add(_localizer["FiO2IsInvalid"]);
        if (data.HeartRate <= 0) validationResult.Add(_localizer["HeartRateInvalid"]);
        if (data.RespiratoryRate <= 0) validationResult.Add(_localizer["RespiratoryRateInvalid"]);
        if (data.Glucose <= 0) validationResult.Add(_localizer["GlucoseInvalid"]);
        if (data.Hco3 <= 0) validationResult.Add(_localizer["HCO3Invalid"]);
        if (data.SystolicBloodPressure <= 0) validationResult.Add(_localizer["SystolicBloodPressureIsInvalid"]);
        if (data.Potassium <= 0) validationResult.Add(_localizer["PotassiumIsInvalid"]);
        if (data.TotalBilirubin <= 0) validationResult.Add(_localizer["BilirubinIsInvalid"]);
        if (data.Calcium <= 0) validationResult.Add(_localizer["CalciumIsInvalid"]);
        if (data.DiastolicBloodPressure <= 0) validationResult.Add(_localizer["DiastolicBloodPressureIsInvalid"]);
        // Adds a second message only when FiO2 and PaO2 are both present and both 0 or less.
        if (data.Fio2 <= 0 && data.PaO2 <= 0) validationResult.Add(_localizer["VentilationNotError"]);
        if (data.Ptt <= 0) validationResult.Add(_localizer["PttIsInvalid"]);
        if (data.PaCO2 <= 0) validationResult.Add(_localizer["PaCO2IsInvalid"]);

        return validationResult;
    }
}
