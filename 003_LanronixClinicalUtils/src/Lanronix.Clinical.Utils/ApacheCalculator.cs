/*
 * Scores an APACHE-style severity total from one input object and turns it into two predicted
 * mortality percentages. Calculate stores the localizer in a static field and runs Validate,
 * returning only warnings if there are any. Otherwise CalcApache sums the points from the banding
 * helpers, and that total feeds the two logistic mortality methods. The helpers read the same
 * static localizer for their exception messages, so they rely on Calculate having set it first,
 * and concurrent calls share it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Localization;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils
{
    public static class ApacheCalculator
    {
        private static IStringLocalizer<ClinicalResource> _localizer;
        public static ApacheResultDto Calculate(ApacheInputDto data, IStringLocalizer<ClinicalResource> localizer)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));

            var output = new ApacheResultDto();

            var warnings = Validate(data);
            if (warnings.Any())
            {
                output.Warnings.AddRange(warnings);
                return output;
            }

            output.ApacheScore = CalcApache(data);
            // Both mortality figures come from the finished score, so they are set only on the
            // success path; a result carrying warnings keeps their defaults.
            output.ExpectedMortality = CalcExpectedMortalityRate(output.ApacheScore);
            output.FExpectedMortality = CalcFExpectedMortalityRate(output.ApacheScore, data.DiagnosticCategoryWeight);

            return output;
        }

        #region Aps Calculator Helpers

        /// <summary>
        /// Each helper maps one measurement to points through consecutive bands, with the most
        /// points at both extremes. Bands for doubles are half-open, so 38.5 scores 1, not 0. A
        /// double that fits no band, such as NaN, reaches the throw, whose message needs the static
        /// localizer.
        /// </summary>
        private static int CalcTempIndex(double temp)
        {
            if (temp < 30) return 4;
            if (temp >= 30 && temp < 32) return 3;
            if (temp >= 32 && temp < 34) return 2;
            if (temp >= 34 && temp < 36) return 1;
            if (temp >= 36 && temp < 38.5) return 0;
            if (temp >= 38.5 && temp < 39) return 1;
            if (temp >= 39 && temp < 41) return 3;
            if (temp >= 41) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(temp));
        }

        /// <summary>
        /// Integer bands leave no gaps: 5 and below scores 4, 25 scores 1, and low rates have no
        /// 3-point band.
        /// </summary>
        private static int CalcRespirationRateIndex(int rate)
        {
            if (rate <= 5) return 4;
            if (rate >= 6 && rate <= 9) return 2;
            if (rate >= 10 && rate <= 11) return 1;
            if (rate >= 12 && rate <= 24) return 0;
            if (rate >= 25 && rate <= 34) return 1;
            if (rate >= 35 && rate <= 49) return 3;
            if (rate >= 50) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(rate));
        }

        private static int CalcSerumHCO3Index(double mmolDivL)
        {
            if (mmolDivL >= 52) return 4;
            if (mmolDivL >= 41 && mmolDivL < 52) return 3;
            if (mmolDivL >= 32 && mmolDivL < 41) return 1;
            if (mmolDivL >= 22 && mmolDivL < 32) return 0;
            if (mmolDivL >= 18 && mmolDivL < 22) return 2;
            if (mmolDivL >= 15 && mmolDivL < 18) return 3;
            if (mmolDivL < 15) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(mmolDivL));
        }

        /// <summary>
        /// 5.5 scores 1 and 5.4 scores 0; below 2.5 the points jump straight to 4.
        /// </summary>
        private static int CalcSerumPotassiumIndex(double mmolDivL)
        {
            if (mmolDivL >= 7) return 4;
            if (mmolDivL >= 6 && mmolDivL < 7) return 3;
            if (mmolDivL >= 5.5 && mmolDivL < 6) return 1;
            if (mmolDivL >= 3.5 && mmolDivL < 5.5) return 0;
            if (mmolDivL >= 3 && mmolDivL < 3.5) return 1;
            if (mmolDivL >= 2.5 && mmolDivL < 3) return 2;
            if (mmolDivL < 2.5) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(mmolDivL));
        }

        /// <summary>
        /// Expects a percentage such as 42, which scores 0; a fraction like 0.42 would land in the
        /// under-20 band and score 4.
        /// </summary>
        private static int CalcHtIndex(double percent)
        {
            if (percent < 20) return 4;
            if (percent >= 20 && percent < 30) return 2;
            if (percent >= 30 && percent < 46) return 0;
            if (percent >= 46 && percent < 50) return 1;
            if (percent >= 50 && percent < 60) return 2;
            if (percent >= 60) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(percent));
        }

        /// <summary>
        /// Any age of 44 or less, including 0, scores 0; Validate limits age to the range 0 through
        /// 150.
        /// </summary>
        private static int CalcAgeIndex(int age)
        {
            if (age <= 44) return 0;
            if (age >= 45 && age <= 54) return 2;
            if (age >= 55 && age <= 64) return 3;
            if (age >= 65 && age <= 74) return 5;
            if (age >= 75) return 6;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(age));
        }

        /// <summary>
        /// 70 through 109 scores 0, and both 50 to 69 and 110 to 129 score 2.
        /// </summary>
        private static int CalcAvgBloodPressIndex(int mmHg)
        {
            if (mmHg <= 49) return 4;
            if (mmHg >= 50 && mmHg <= 69) return 2;
            if (mmHg >= 70 && mmHg <= 109) return 0;
            if (mmHg >= 110 && mmHg <= 129) return 2;
            if (mmHg >= 130 && mmHg <= 159) return 3;
            if (mmHg >= 160) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(mmHg));
        }

        /// <summary>
        /// Receives the O2 field when Fio2 is 50 or more. Values below 200 add nothing, while 350
        /// adds 3.
        /// </summary>
        private static int CalcAaO2Index(int mmHg)
        {
            if (mmHg < 200) return 0;
            if (mmHg >= 200 && mmHg <= 349) return 2;
            if (mmHg >= 350 && mmHg <= 499) return 3;
            if (mmHg >= 500) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(mmHg));
        }

        private static int CalcArterialpHIndex(double pH)
        {
            if (pH >= 7.7) return 4;
            if (pH >= 7.6 && pH < 7.7) return 3;
            if (pH >= 7.5 && pH < 7.6) return 1;
            if (pH >= 7.33 && pH < 7.5) return 0;
            if (pH >= 7.25 && pH < 7.33) return 2;
            if (pH >= 7.15 && pH < 7.25) return 3;
            if (pH < 7.15) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(pH));
        }

        /// <summary>
        /// Doubles the band points when acute renal failure is flagged, so 2.5 scores 3 normally
        /// and 6 with the flag.
        /// </summary>
        private static int CalcSerumKreatinIndex(double mgDivDl, bool acuteRenalFails)
        {
            var index = CalcSerumKreatinIndexHelper(mgDivDl);

            if (acuteRenalFails) index = index * 2;

            return index;
        }

        /// <summary>
        /// Internal rather than private, so other code in the same assembly can reach the undoubled
        /// bands. Values below 0.6 score 2, not 0.
        /// </summary>
        internal static int CalcSerumKreatinIndexHelper(double mgDivDl)
        {
            if (mgDivDl < 0.6) return 2;
            if (mgDivDl >= 0.6 && mgDivDl < 1.5) return 0;
            if (mgDivDl >= 1.5 && mgDivDl < 2) return 2;
            if (mgDivDl >= 2 && mgDivDl < 3.5) return 3;
            if (mgDivDl >= 3.5) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(mgDivDl));
        }

        private static int CalcWBCIndex(double wbc)
        {
            if (wbc < 1) return 4;
            if (wbc >= 1 && wbc < 3) return 2;
            if (wbc >= 3 && wbc < 15) return 0;
            if (wbc >= 15 && wbc < 20) return 1;
            if (wbc >= 20 && wbc < 40) return 2;
            if (wbc >= 40) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(wbc));
        }

        private static int CalcHeartRateIndex(int heartRate)
        {
            if (heartRate <= 39) return 4;
            if (heartRate >= 40 && heartRate <= 54) return 3;
            if (heartRate >= 55 && heartRate <= 69) return 2;
            if (heartRate >= 70 && heartRate <= 109) return 0;
            if (heartRate >= 110 && heartRate <= 139) return 2;
            if (heartRate >= 140 && heartRate <= 179) return 3;
            if (heartRate >= 180) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(heartRate));
        }

        /// <summary>
        /// Used when Fio2 is below 50. The boundary 60 falls in the 3-point band, 60.1 scores 1,
        /// and anything above 70 scores 0.
        /// </summary>
        private static int CalcPaO2Ondex(double mmHg)
        {
            if (mmHg < 55) return 4;
            if (mmHg >= 55 && mmHg <= 60) return 3;
            if (mmHg > 60 && mmHg <= 70) return 1;
            if (mmHg > 70) return 0;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(mmHg));
        }

        /// <summary>
        /// Integer bands run from high to low: 110 scores 4 and 111 scores 3, while 149 scores 0
        /// and 150 scores 1.
        /// </summary>
        private static int CalcSerumSodiumIndex(int mmolDivL)
        {
            if (mmolDivL >= 180) return 4;
            if (mmolDivL >= 160 && mmolDivL <= 179) return 3;
            if (mmolDivL >= 155 && mmolDivL <= 159) return 2;
            if (mmolDivL >= 150 && mmolDivL <= 154) return 1;
            if (mmolDivL >= 130 && mmolDivL <= 149) return 0;
            if (mmolDivL >= 120 && mmolDivL <= 129) return 2;
            if (mmolDivL >= 111 && mmolDivL <= 119) return 3;
            if (mmolDivL <= 110) return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(mmolDivL));

        }

        /// <summary>
        /// Points grow as the coma scale falls: 15 gives 0, 10 gives 5 and 3 gives 12. Validate
        /// keeps the input within 3 to 15, so the result is not negative on the Calculate path.
        /// </summary>
        private static int CalcGlasgowComaScoreIndex(int glasgow)
        {
            return 15 - glasgow;
        }

        /// <summary>
        /// Elective surgery adds 2; every other SurgeryType value adds 5.
        /// </summary>
        private static int CalcChronicOrganFailureIndex(SurgeryType surgery)
        {
            if (surgery == SurgeryType.Elective) return 2;

            return 5;
        }

        /// <summary>
        /// محاسبه درصد مرگ و میر انتظاری بر اساس نمره اپاچی
        /// </summary>
        private static double CalcExpectedMortalityRate(int apacheScore)
        {
            // The linear score x is turned into a probability with e^x / (1 + e^x). A score of 20
            // gives x = -0.597 and a probability of about 0.355, returned as 35.5. Rounding to
            // three places first leaves at most one decimal of percent, and the outer rounding
            // trims floating error from the multiply.
            var parameter = -3.517 + apacheScore * 0.146;
            var exp = Math.Pow(Math.E, parameter);
            var output = (exp / (1 + exp));
            return Math.Round(Math.Round(output, 3) * 100, 2);
        }

        /// <summary>
        /// محاسبه درصد مرگ و میر انتظاری فعلی بر اساس نمره اپاچی و حساسیت تشخیصی
        /// </summary>
        private static double CalcFExpectedMortalityRate(int apacheScore, double diagnosticCategoryWeight)
        {
            // Uses the same logistic curve with the diagnostic category weight added to the
            // exponent. A score of 20 with weight -0.5 gives x = -1.097 and a probability of about
            // 0.250, returned as 25.
            var parameter = -3.517 + apacheScore * 0.146 + diagnosticCategoryWeight;
            var exp = Math.Pow(Math.E, parameter);
            var output = (exp / (1 + exp));
            return Math.Round(Math.Round(output, 3) * 100, 2);
        }

        /// <summary>
        /// محاسبه نمره اپاچی دو
        /// </summary>

        private static int CalcApache(ApacheInputDto data)
        {

            // The order of additions does not change the total, but any helper that throws aborts
            // the whole calculation.
            var output = CalcTempIndex(data.Temp);
            output += CalcRespirationRateIndex(data.RespiratoryRate);

            // Bicarbonate is scored only when pH is exactly 0, and pH only when bicarbonate is not
            // positive. With one of them positive and the other zero, exactly one is counted.
            if (data.ArterialPh == 0) output += CalcSerumHCO3Index(data.SerumHCO3);

            output += CalcSerumPotassiumIndex(data.Potassium);
            output += CalcHtIndex(data.Hematocrit);
            output += CalcAgeIndex(data.Age);
            output += CalcAvgBloodPressIndex(data.MeanArterialPressure);

            // Fio2 is compared with 50, so here it is read on a percentage scale. Below 50 PaO2 is
            // banded; otherwise O2 goes through the gradient bands.
            if (data.Fio2 < 50)
                output += CalcPaO2Ondex(data.PaO2);
            else
                output += CalcAaO2Index(data.O2);



            if (data.SerumHCO3 <= 0) output += CalcArterialpHIndex(data.ArterialPh);

            output += CalcSerumKreatinIndex(data.Creatinine, data.HasAcuteRenalFailure);
            output += CalcWBCIndex(data.WBC);
            output += CalcHeartRateIndex(data.HeartRate);
            output += CalcSerumSodiumIndex(data.Sodium);
            output += CalcGlasgowComaScoreIndex(data.GlasgowComaScale);

            // Validate rejects a set history flag that has no surgery type, so Value is present
            // here.
            if (data.HasSevereOrganFailureHistory) output += CalcChronicOrganFailureIndex(data.TypeOfSurgery.Value);

            return output;
        }

        /// <summary>
        /// Collects every failing rule instead of stopping at the first, so the caller sees all
        /// problems at once; any warning stops Calculate before scoring starts.
        /// </summary>
        private static List<string> Validate(ApacheInputDto data)
        {
            var output = new List<string>();


            if (data.Fio2 <= 0) output.Add(_localizer["FiO2IsInvalid"]);
            if (data.O2 <= 0 && data.PaO2 <= 0) output.Add(_localizer["O2AndFio2CanNotBeNullAtTheSameTime"]);
            if (data.Sodium <= 0) output.Add(_localizer["SodiumIsInvalid"]);
            if (data.HeartRate <= 0) output.Add(_localizer["HeartRateInvalid"]);
            if (data.WBC <= 0) output.Add(_localizer["WBCInvalid"]);
            if (data.Creatinine <= 0) output.Add(_localizer["CreatinineIsInvalid"]);
            if (data.MeanArterialPressure <= 0) output.Add(_localizer["MAPIsInvalid"]);
            // These two rules reject supplying neither or both of pH and bicarbonate, matching the
            // either-or scoring in CalcApache.
            if (data.ArterialPh <= 0 && data.SerumHCO3 <= 0) output.Add(_localizer["ArterialPhOrHco3IsNotAvailable"]);
            if (data.SerumHCO3 > 0 && data.ArterialPh > 0) output.Add(_localizer["SerumHcAndPhCanNotBeUsedTogether"]);
            if (data.Age < 0 || data.Age > 150) output.Add(_localizer["AgeIsInvalid"]);
            if (data.Temp < 20 || data.Temp > 50) output.Add(_localizer["TempIsInvalid"]);
            if (data.GlasgowComaScale < 3 || data.GlasgowComaScale > 15) output.Add(_localizer["GCSInvalid"]);
            if (data.HasSevereOrganFailureHistory && !data.TypeOfSurgery.HasValue) output.Add(_localizer["TypeOfSurgeryMustBeEntered"]);


            // These mirror the Fio2 branch in CalcApache, so the value that branch will band has
            // to be positive.
            if (data.Fio2 >= 50 && data.O2 <= 0) output.Add(_localizer["AAGradintRequeredWhenFioGt50"]);
            if (data.Fio2 < 50 && data.PaO2 <= 0) output.Add(_localizer["PaO2RequiredWhenFioLt50"]);

            return output;
        }
        #endregion
    }
}
