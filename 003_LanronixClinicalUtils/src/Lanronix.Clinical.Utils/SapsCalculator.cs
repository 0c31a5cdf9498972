/*
 * Turns one patient input record into a banded integer score, then a weighted extended score, then
 * an expected mortality percentage. Calculate stores the localizer in a static field and runs
 * Validate. If any check fails, it returns only the warnings. Otherwise it chains
 * CalculateSapsScore, CalculateExtendedSapsScore and CalculateExpectedMortalityRate, each feeding
 * the next. Each band helper maps one value to fixed points or weights through a switch or if
 * chain; unmatched values, such as NaN or an unlisted enum member, throw ArgumentException with a
 * localized message. The helpers read the static localizer, so they depend on Calculate having set
 * it first.
 */
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;
using Microsoft.Extensions.Localization;

namespace Lanronix.Clinical.Utils;

public static class SapsCalculator
{
    /// <summary>
    /// Read by every helper and by Validate for message text; it is overwritten on each Calculate
    /// call rather than passed down as a parameter.
    /// </summary>
    private static IStringLocalizer<ClinicalResource> _localizer;

    public static SapsResultDto Calculate(SapsInputDto data, IStringLocalizer<ClinicalResource> localizer)
    {
        if (data == null) throw new ArgumentNullException(nameof(data));

        if (localizer == null) throw new ArgumentNullException(nameof(localizer));

        // Must come before Validate and the scoring helpers, since they read this static field to
        // build their messages.
        _localizer = localizer;

        var result = new SapsResultDto();

        var validation = Validate(data);

        // When any check fails, the scores keep their defaults and only warnings are returned, so
        // the scoring code never sees null required fields or missing ventilation values.
        if (validation.Any())
        {
            result.Warnings.AddRange(validation);
            return result;
        }

        result.SapsScore = CalculateSapsScore(data);

        result.ExtendedSapsScore = CalculateExtendedSapsScore(result.SapsScore, data);

        result.ExpectedMortalityRate = CalculateExpectedMortalityRate(result.ExtendedSapsScore);
        
        return result;
    }

    /// <summary>
    /// Null or any other member reaches the discard arm and throws; CalculateSapsScore calls this
    /// only when AdmissionType has a value.
    /// </summary>
    private static int CalculateTypeOfAdmissionScore(TypeOfAdmission? admission)
    {
        return admission switch
        {
            TypeOfAdmission.UnscheduledSurgical => 8,
            TypeOfAdmission.Medical => 6,
            TypeOfAdmission.ScheduledSurgical => 0,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(admission))
        };
    }

    /// <summary>
    /// The integer bands cover every int, so no discard arm is needed; for example, age 65 gives 12
    /// points. Validate limits age to 1 through 149.
    /// </summary>
    private static int CalculateAgeScore(int age)
    {
        return age switch
        {
            < 40 => 0,
            >= 40 and < 60 => 7,
            >= 60 and < 70 => 12,
            >= 70 and < 75 => 15,
            >= 75 and < 80 => 16,
            >= 80 => 18,
        };
    }

    /// <summary>
    /// The two bands cover every number except NaN, which reaches the discard arm and throws.
    /// </summary>
    private static int CalculateTemperatureScore(double temperature)
    {
        return temperature switch
        {
            < 39 => 0,
            >= 39 => 3,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(temperature))
        };
    }

    private static int CalculateUrea(double urea)
    {
        return urea switch
        {
            < 10 => 0,
            >= 10 and < 30 => 6,
            >= 30 => 10,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(urea))
        };
    }

    /// <summary>
    /// Arms are tested top to bottom: 145 and above scores 1, 125 up to 145 scores 0, and below 125
    /// scores 5; only NaN throws.
    /// </summary>
    private static int CalculateSodiumScore(double sodium)
    {
        return sodium switch
        {
            >= 145 => 1,
            >= 125 and < 145 => 0,
            < 125 => 5,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(sodium))
        };
    }

    /// <summary>
    /// Only the three listed diseases add points and any other member throws; CalculateSapsScore
    /// skips the call when the value is null, so null adds nothing.
    /// </summary>
    private static int CalculateChronicDiseaseScore(ChronicDiseaseType? disease)
    {

        return disease switch
        {
            ChronicDiseaseType.MetastaticCancer => 9,
            ChronicDiseaseType.HematologicMalignancy => 10,
            ChronicDiseaseType.AIDS => 17,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(disease))
        };
    }

    private static int CalculateSystolicBloodPressureScore(double pressure)
    {
        return pressure switch
        {
            < 70 => 13,
            >= 70 and < 100 => 5,
            >= 100 and < 200 => 0,
            >= 200 => 2,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(pressure))

        };
    }

    /// <summary>
    /// Called only for ventilated patients, after Validate has required both values to be positive;
    /// for example, PaO2 80 over FiO2 0.5 gives a ratio of 160 and 9 points. A NaN ratio fails all
    /// three tests and reaches the throw.
    /// </summary>
    private static int CalculatePao2DivFio2Score(double pao2, double fio2)
    {
        var ratio = pao2 / fio2;

        if(ratio < 100)
            return 11;
        
        if (ratio >= 100 && ratio < 200)
            return 9;

        if (ratio >= 200)
            return 6;

        throw new ArgumentException(_localizer["InvalidValue4Parameter"]);
    }

    private static int CalculateWhiteBloodCellsScore(double wbc)
    {
        return wbc switch
        {
            < 1000 => 12,
            >= 1000 and < 20000 => 0,
            >= 20000 => 3,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(wbc))
        };
    }

    private static int CalculateBicarbonateScore(double hco3)
    {
        return hco3 switch
        {
            < 15 => 6,
            >= 15 and < 20 => 3,
            >= 20 => 0,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(hco3))
        };
    }

    /// <summary>
    /// Validate rejects values outside 1 through 15; a value of 16 or more would match no arm and
    /// throw here.
    /// </summary>
    private static int CalculateGlasgowScore(int glasgow)
    {
        return glasgow switch
        {
            < 6 => 26,
            >= 6 and < 9 => 13,
            >= 9 and < 11 => 7,
            >= 11 and < 14 => 5,
            >= 14 and < 16 => 0,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(glasgow))
        };
    }

    /// <summary>
    /// Integer bands cover every int, so no discard arm is needed; for example, 130 gives 4 points.
    /// </summary>
    private static int CalculateHeartRateScore(int heartRate)
    {
        return heartRate switch
        {
            < 40 => 11,
            >= 40 and < 70 => 2,
            >= 70 and < 120 => 0,
            >= 120 and < 160 => 4,
            >= 160 => 7,
        };
    }

    /// <summary>
    /// Validate accepts zero output, which falls into the lowest band for 11 points.
    /// </summary>
    private static int CalculateUrineOutputScore(double urineOutput)
    {
        return urineOutput switch
        {
            < 0.5 => 11,
            >= 0.5 and < 1 => 4,
            >= 1 => 0,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(urineOutput))
        };
    }

    /// <summary>
    /// Low and high potassium both score 3; only the range from 3 up to 5 scores 0.
    /// </summary>
    private static int CalculatePotassiumScore(double potassium)
    {
        return potassium switch
        {
            < 3 => 3,
            >= 3 and < 5 => 0,
            >= 5 => 3,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(potassium))
        };
    }

    private static int CalculateBilirubinScore(double bilirubin)
    {
        return bilirubin switch
        {
            < 4 => 0,
            >= 4 and < 6 => 4,
            >= 6 => 9,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(bilirubin))

        };
    }

    /// <summary>
    /// Sums the bands into one integer; for example, Medical gives 6, age 72 gives 15 and
    /// temperature 39.5 gives 3, so 24 before the remaining terms.
    /// </summary>
    private static int CalculateSapsScore(SapsInputDto data)
    {
        if(data == null) throw new ArgumentNullException(nameof(data));

        var score = 0;

        // Assigning rather than adding gives the same result here because score is still 0.
        if (data.AdmissionType.HasValue)
            score = CalculateTypeOfAdmissionScore(data.AdmissionType);
        score += CalculateAgeScore(data.Age);
        score += CalculateTemperatureScore(data.Temperature);
        score += CalculateUrea(data.Urea);
        score += CalculateSodiumScore(data.Sodium);
        if (data.ChronicDiseaseType.HasValue)
            score += CalculateChronicDiseaseScore(data.ChronicDiseaseType);
        score += CalculateSystolicBloodPressureScore(data.SystolicBloodPressure);
        // Non-ventilated patients skip the oxygenation term; Validate requires their PaO2 and FiO2
        // to be zero or below.
        if(data.TypeOfVentilation != VentilationType.None)
            score += CalculatePao2DivFio2Score(data.PaO2, data.Fio2);
        score += CalculateWhiteBloodCellsScore(data.WBC);
        score += CalculateBicarbonateScore(data.HCO3);
        score += CalculateGlasgowScore(data.GlasgowComaScale);
        score += CalculateHeartRateScore(data.HeartRate);
        score += CalculateUrineOutputScore(data.UrineOutput);
        score += CalculatePotassiumScore(data.Potassium);
        score += CalculateBilirubinScore(data.Bilirubin);

        return score;
    }

    #region extened SAPS


    /// <summary>
    /// Uses the same age bands as CalculateAgeScore but returns fractional weights for the extended
    /// score.
    /// </summary>
    private static double CalculateExtendedAgeScore(int age)
    {
        return age switch
        {
            < 40 => 0,
            >= 40 and < 60 => 0.1639,
            >= 60 and < 70 => 0.2739,
            >= 70 and < 75 => 0.3030,
            >= 75 and < 80 => 0.4808,
            >= 80 => 0.7075,
        };
    }

    /// <summary>
    /// Null throws here; Validate rejects a missing TrasferDepartment before this runs.
    /// </summary>
    private static double CalculateHospitalDepartmentScore(HospitalDepartment? department)
    {
        return department switch
        {
            HospitalDepartment.Emergency => 0,
            HospitalDepartment.InsideCurrentHospital => 0.2606,
            HospitalDepartment.OtherHospitals => 0.3381,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(department))
        };
    }

    private static double CalculateGenderScore(Gender? gender)
    {
        return gender switch
        {
            Gender.Male => 0.2083,
            Gender.Female => 0,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(gender))
        };
    }

    private static double CalculateClinicalCategoryScore(ClinicalCategory? patientsClinicalCategory)
    {
        return patientsClinicalCategory switch
        {
            ClinicalCategory.InternalPatient => 0.6555,
            ClinicalCategory.Other => 0,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(patientsClinicalCategory))
        };
    }

    /// <summary>
    /// Bands the raw LengthOfStayBeforeIcu value; for example, 1.5 gives 0.0986 and 9 or more gives
    /// 0.9323. NaN reaches the discard arm and throws.
    /// </summary>
    private static double CalculateLengthOfStayBeforeIcuScore(double stayLength)
    {
        return stayLength switch
        {
            < 1 => 0,
            >= 1 and < 2 => 0.0986,
            >= 2 and < 3 => 0.1944,
            >= 3 and < 9 => 0.5284,
            >= 9 => 0.9323,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(stayLength))
        };
    }

    /// <summary>
    /// Adds 1.6693 when HasPoisoning is false and nothing when it is true.
    /// </summary>
    private static double CalculatePoisoningScore(bool patientHasPoisoning)
        => patientHasPoisoning ? 0 : 1.6693;

    /// <summary>
    /// Scales the integer score by 0.0742 and adds the weights. For example, a score of 40 gives
    /// 2.968. Adding age 65 (0.2739), Emergency (0), Male (0.2083), Other (0), 1.5 days (0.0986)
    /// and no poisoning (1.6693) totals 5.2181, which is returned as 5.218.
    /// </summary>
    private static double CalculateExtendedSapsScore(int sapsScore, SapsInputDto data)
    {
        double score = 0.0742 * sapsScore;

        score += CalculateExtendedAgeScore(data.Age);

        score += CalculateHospitalDepartmentScore(data.TrasferDepartment);

        score += CalculateGenderScore(data.Gender);

        score += CalculateClinicalCategoryScore(data.ClinicalCategory);

        // Value is read without a check because Validate rejects a null or negative length of stay
        // before scoring runs.
        score += CalculateLengthOfStayBeforeIcuScore(data.LengthOfStayBeforeIcu.Value);

        // Validate also guarantees HasPoisoning is set, so Value does not throw here.
        score += CalculatePoisoningScore(data.HasPoisoning.Value);

        return Math.Round(score, 3);
    }

    /// <summary>
    /// Applies a logistic curve to the extended score x: logit = -14.4761 + 0.0844 * x + 6.6158 *
    /// ln(x + 1), and p = e^logit / (1 + e^logit). For x = 5, logit is about -2.200 and p about
    /// 0.0997, which rounds to 0.1 and is returned as 10 percent.
    /// </summary>
    private static double CalculateExpectedMortalityRate(double extendedSapsScore)
    {
        var logitP = -14.4761 + 0.0844 * extendedSapsScore + 6.6158 * Math.Log(extendedSapsScore + 1);

        var p = Math.Pow(Math.E, logitP) / (1 + Math.Pow(Math.E, logitP));

        // p is rounded to three places before scaling, so the percentage has at most one
        // meaningful decimal; the second Round trims floating error left by the multiplication.
        var result = Math.Round(p, 3) * 100;

        return Math.Round(result, 2);
    }
    #endregion
    /// <summary>
    /// Collects every failing check rather than stopping at the first, so the caller gets all
    /// warnings at once. Its checks on the nullable fields let the scoring code read them without
    /// null tests.
    /// </summary>
    private static List<string> Validate(SapsInputDto data)
    {
        var result = new List<string>();
        //SAPS
        if (!data.AdmissionType.HasValue)
            result.Add(_localizer["TypeOfAdmissionTypeMustBeEntered"]);
        if (data.Age <= 0 || data.Age >= 150)
            result.Add(_localizer["AgeIsInvalid"]);
        if (data.Temperature <= 20 || data.Temperature >= 45)
            result.Add(_localizer["TempIsInvalid"]);
        if (data.Urea <= 0)
            result.Add(_localizer["UreaIsInvalid"]);
        if (data.Sodium <= 0)
            result.Add(_localizer["SodiumIsInvalid"]);
        if (data.SystolicBloodPressure <= 0)
            result.Add(_localizer["SystolicBloodPressureIsInvalid"]);
        // Oxygen values must be zero or below without ventilation and both positive with it, so
        // the ratio never divides by zero or uses a missing value.
        if (data.TypeOfVentilation == VentilationType.None && (data.PaO2 > 0 || data.Fio2 > 0))
            result.Add(_localizer["VentilationError"]);
        else if (data.TypeOfVentilation != VentilationType.None && (data.PaO2 <= 0 || data.Fio2 <= 0))
            result.Add(_localizer["VentilationNotError"]);
        if (data.WBC <= 0)
            result.Add(_localizer["WBCInvalid"]);
        if (data.HCO3 <= 0)
            result.Add(_localizer["HCO3Invalid"]);
        // Keeps the Glasgow value within 1 through 15, which are the only values
        // CalculateGlasgowScore maps without throwing.
        if (data.GlasgowComaScale <= 0 || data.GlasgowComaScale > 15)
            result.Add(_localizer["GCSInvalid"]);
        if (data.HeartRate <= 0)
            result.Add(_localizer["HeartRateInvalid"]);
        if (data.UrineOutput < 0)
            result.Add(_localizer["UrineOutputIsInvalid"]);
        if (data.Potassium <= 0)
            result.Add(_localizer["PotassiumIsInvalid"]);
        if (data.Bilirubin <= 0)
            result.Add(_localizer["BilirubinIsInvalid"]);
        //extended
        if (!data.TrasferDepartment.HasValue)
            result.Add(_localizer["DepartmentCannotBeEmpty"]);
        if (!data.Gender.HasValue)
            result.Add(_localizer["GenderCannotBeEmpty"]);
        if (!data.ClinicalCategory.HasValue)
            result.Add(_localizer["ClinicalCategoryCannotBeEmpty"]);
        // A null length defaults to -1, so this one comparison rejects both missing and negative
        // values.
        if (data.LengthOfStayBeforeIcu.GetValueOrDefault(-1) < 0)
            result.Add(_localizer["LengthOfStayBeforeIcuCannotBeEmptyOrNegative"]);
        if (!data.HasPoisoning.HasValue)
            result.Add(_localizer["PosioningCannotBeEmpty"]);

        return result;
    }

}
