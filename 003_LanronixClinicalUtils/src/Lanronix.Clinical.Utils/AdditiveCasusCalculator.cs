/*
 * Scores a patient additively. Calculate rejects a null input or localizer, stores the localizer
 * in shared static state and runs Validate, which returns only warnings if any field is out of
 * range. Otherwise CalculateAdditiveCasusScore adds ten component points, each 0 to 4, so the
 * total lies between 0 and 40. Banded components map values onto points through ordered relational
 * switches, and flag components give 4 or nothing. The localizer must be stored before scoring,
 * because each switch's fallback arm builds its exception message from it.
 */
using Lanronix.Clinical.Utils.Dto;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanronix.Clinical.Utils
{
    public static class CasusAdditiveCalculator
    {
        /// <summary>
        /// Static and overwritten on every Calculate call, so it is null until the first call. The
        /// score methods read it only when building exception messages.
        /// </summary>
        private static IStringLocalizer<ClinicalResource> _localizer;

        public static CasusResultDto Calculate(CasusAdditiveInputDto data, IStringLocalizer<ClinicalResource> localizer)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));

            CasusResultDto result = new CasusResultDto();

            // Validation runs before any scoring, so out-of-range input yields warnings and leaves
            // AdditiveCasus unset.
            var warnings = Validate(data);
            if (warnings.Any()) // If there are any invalid values
            {
                result.Warnings.AddRange(warnings); // Add the validation errors to warnings list
                return result; // Return early
            }

            result.AdditiveCasus = CalculateAdditiveCasusScore(data); // Calculate additive score based on input data, return result

            return result; // Return result
        }

        private static int CalculateLacticAcidScore(double lacticAcid)
        {
            // Arms are tested top to bottom, so each bound excludes the band above it: 3.0 fails <
            // 2.1, matches <= 4 and scores 1. Every non-NaN double matches some arm, so only NaN
            // reaches the throwing discard.
            return lacticAcid switch
            {
                < 2.1 => 0,
                <= 4 => 1,
                <= 8 => 2,
                <= 12 => 3,
                > 12 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(lacticAcid))
            };
        }

        private static int CalculatePressureAdjustedHeartrateScore(double hr, double cvp, double map)
        {
            // Validate allows MAP 0. A positive HR times CVP then divides to infinity and scores
            // 4, while a zero product gives NaN and throws. Example: HR 100, CVP 12 and MAP 80
            // give 15, which scores 1.
            double pressureAdjustedHeartrate = hr * cvp / map;

            return pressureAdjustedHeartrate switch
            {
                < 10.1 => 0,
                <= 15 => 1,
                <= 20 => 2,
                <= 30 => 3,
                > 30 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"])
            };
        }

        private static int CalculateHasIntraaorticBalloonPumpScore(bool hasIntraaorticBalloonPump)
        {
            return hasIntraaorticBalloonPump ? 4 : 0;
        }

        private static int CalculateHasVentricularAssistDeviceScore(bool hasVentricularAssistDevice)
        {
            return hasVentricularAssistDevice ? 4 : 0;
        }

        /// <summary>
        /// Calculates the value based on whether the patient is intubated and respiratory values.
        /// </summary>
        /// <param name="patientIntubated"></param>
        /// <param name="pao2">15-700</param>
        /// <param name="fio2">21-100</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        private static int CalculateRespiratorySystemScore(bool patientIntubated, double pao2, double fio2)
        {
            // Non-intubated patients score 0 whatever their PaO2 and FiO2, and Validate skips the
            // ratio for them.
            if (!patientIntubated) return 0;

            // FiO2 is a percentage turned into a fraction: PaO2 90 at FiO2 40 gives 90 / 0.4 =
            // 225, which matches > 150 and scores 2.
            double respiratoryScore = (pao2 / (fio2 / 100));

            // The first arm sends ratios below 0.0001, including 0, to 1, the same as ratios above
            // 250. Validate already rejects NaN for intubated patients, so the throwing arm is not
            // reached from Calculate.
            return respiratoryScore switch
            {
                < 0.0001 => 1,
                > 250 => 1,
                > 150 => 2,
                > 75 => 3,
                <= 75 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"])
            };
        }

        private static int CalculateSerumCreatinineScore(double creatinine)
        {
            return creatinine switch
            {
                < 1.2 => 0,
                <= 2.2 => 1,
                <= 4 => 2,
                <= 5.5 => 3,
                > 5.5 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(creatinine))
            };

        }

        private static int CalculateHasDialysisScore(bool hasDialysis)
        {
            return hasDialysis ? 4 : 0;
        }

        private static int CalculateBilirubinScore(double bilirubin)
        {
            return bilirubin switch
            {
                < 1.2 => 0,
                <= 3.5 => 1,
                <= 7 => 2,
                <= 14 => 3,
                > 14 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(bilirubin))
            };
        }

        private static int CalculatePlateletsScore(double platelets)
        {
            // Order matters here: values below 0.0001 (so 0) and values above 120 both score 0,
            // and the remaining bands count down. So 60 fails > 120 and >= 81, matches >= 51 and
            // scores 2, while 10 scores 4.
            return platelets switch
            {
                < 0.0001 => 0,
                > 120 => 0,
                >= 81 => 1,
                >= 51 => 2,
                >= 21 => 3,
                < 21 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(platelets))
            };
        }

        private static int CalculateNeurologicalStateScore(Enums.NeurologicalState neurologicalState)
        {
            // Validate does not check this enum, so a value outside the four listed members makes
            // Calculate throw ArgumentException instead of returning warnings.
            return neurologicalState switch
            {
                Enums.NeurologicalState.AdequatOrCooperative => 0,
                Enums.NeurologicalState.ConfusedConversation => 2,
                Enums.NeurologicalState.Sedated => 3,
                Enums.NeurologicalState.DiffuseNeuropathy => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(neurologicalState))
            };
        }

        /// <summary>
        /// Any component that throws aborts the whole sum, so no partial total is returned.
        /// </summary>
        private static int CalculateAdditiveCasusScore(CasusAdditiveInputDto data)
        {
            int sumScores = 0;

            sumScores += CalculateLacticAcidScore(data.LacticAcid);
            sumScores += CalculatePressureAdjustedHeartrateScore(data.HeartRate, data.MaxCvp, data.MeanArterialPressure);
            sumScores += CalculateHasIntraaorticBalloonPumpScore(data.HasIntraAorticBalloonPump);
            sumScores += CalculateHasVentricularAssistDeviceScore(data.HasVentricularAssistDevice);
            sumScores += CalculateRespiratorySystemScore(data.IsIntubated, data.Pao2, data.Fio2);
            sumScores += CalculateSerumCreatinineScore(data.Creatinine);
            sumScores += CalculateHasDialysisScore(data.HasDialysis);
            sumScores += CalculateBilirubinScore(data.Bilirubin);
            sumScores += CalculatePlateletsScore(data.Platelets);
            sumScores += CalculateNeurologicalStateScore(data.NeurologicalState);

            return sumScores;
        }

        private static List<string> Validate(CasusAdditiveInputDto data)
        {
            List<string> warningList = new List<string>();

            // Every check runs, so one call can report several fields. These messages are fixed
            // English text, not localized keys. A NaN field fails both comparisons and adds no
            // warning.
            if (data.LacticAcid is < 0 or > 75) warningList.Add("Allowed values: 0...75 for LacticAcid");
            if (data.MaxCvp is < 0 or > 50) warningList.Add("Allowed values: 0...50 for MaxCVP");
            if (data.HeartRate is < 0 or > 200) warningList.Add("Allowed values: 0...200 for HR");
            if (data.MeanArterialPressure is < 0 or > 200) warningList.Add("Allowed values: 0...200 for MAP");
            if (data.IsIntubated)
            {
                // A FiO2 of 0 makes this ratio infinity or NaN, and both are reported here.
                double respScore = data.Pao2 / (data.Fio2 / 100);
                if (double.IsNaN(respScore) || respScore is < 0 or > 700) warningList.Add("Allowed values: 0...700 for Resp Score");
            }
            if (data.Creatinine is < 0 or > 50) warningList.Add("Allowed values: 0...50 for Creatinin");
            if (data.Bilirubin is < 0 or > 75) warningList.Add("Allowed values: 0...75 for Bilirubin");
            if (data.Platelets is < 0 or > 999) warningList.Add("Allowed values: 0...999 for Platelets");

            return warningList;
        }
    }
}
