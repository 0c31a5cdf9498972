/*
 * Turns a PSofaInputDto into a PSofaResultDto holding a summed organ score and a mortality-range
 * label, or only localized warnings when the input fails its checks. Calculate stores the
 * localizer in a static field first, because Validate and the error path of every scoring method
 * read it from there. Validate runs before any scoring, and a non-empty warning list ends the
 * call. Otherwise seven per-organ methods, each returning 0 to 4, are summed, and the total is
 * mapped to a range string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Localization;
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils
{
    public static class PSofaCalculator
    {
        /// <summary>
        /// Read by every method below for message lookup; it holds whichever localizer the most
        /// recent Calculate call passed in.
        /// </summary>
        static IStringLocalizer<ClinicalResource> _localizer;

        public static PSofaResultDto Calculate(PSofaInputDto data, IStringLocalizer<ClinicalResource> localizer)
        {
            if (data == null) { throw new ArgumentNullException(nameof(data)); }
            if (localizer == null) { throw new ArgumentNullException(nameof(localizer)); }
            _localizer = localizer;
            var result = new PSofaResultDto();

            // Must follow the assignment above, since Validate reads _localizer. When any warning
            // comes back, SofaScore and ExpectedMortalityRange keep their defaults.
            var validateMessages = Validate(data);
            if (validateMessages.Any())
            {
                result.Warnings.AddRange(validateMessages);
                return result;
            }

            result.SofaScore = CalculatePSofaScore(data);
            result.ExpectedMortalityRange = CalculateExpectedMortalityRange(result.SofaScore);

            return result;
        }

        static int CalculcateRespiratoryScoreWithPaO2(double pao2, double fio2)
        {
            // A non-positive PaO2 means SpO2 was given instead; returning 0 lets
            // CalculatePSofaScore add both respiratory methods unconditionally.
            if (pao2 <= 0) { return 0; }
            // FiO2 is treated as a percentage, so PaO2 90 at FiO2 40 gives 90 / 0.4 = 225, which
            // scores 2. Validate requires FiO2 of at least 20, so the divisor is never zero; only
            // a NaN ratio reaches the throwing arm.
            var pafi2 = pao2 / (fio2 / 100);
            return pafi2 switch
            {
                >= 400 => 0,
                < 400 and >= 300 => 1,
                < 300 and >= 200 => 2,
                < 200 and >= 100 => 3,
                < 100 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(pao2))
            };
        }

        static int CalculcateRespiratoryScoreWithSpO2(double spo2, double fio2)
        {
            if (spo2 <= 0) { return 0; }
            // Same percentage handling as the PaO2 ratio: SpO2 95 at FiO2 40 gives 237.5, which
            // falls between 221 and 264 and scores 2.
            var spo2FiO2Ratio = spo2 / (fio2 / 100);
            return spo2FiO2Ratio switch
            {
                >= 292 => 0,
                < 292 and >= 264 => 1,
                < 264 and >= 221 => 2,
                < 221 and >= 148 => 3,
                < 148 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(spo2))
            };
        }

        /// <summary>
        /// Lower platelet counts score higher; 80 falls between 50 and 100 for a score of 2. Only
        /// NaN reaches the default arm.
        /// </summary>
        static int CalculateCoagulationScore(double platelets)
        {
            return platelets switch
            {
                >= 150 => 0,
                < 150 and >= 100 => 1,
                < 100 and >= 50 => 2,
                < 50 and >= 20 => 3,
                < 20 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(platelets))
            };
        }

        /// <summary>
        /// Each band includes its lower bound, so bilirubin of exactly 1.2 scores 1 and exactly
        /// 12.0 scores 4.
        /// </summary>
        static int CalculateLiverScore(double bilirubin)
        {
            return bilirubin switch
            {
                < 1.2 => 0,
                >= 1.2 and < 2.0 => 1,
                >= 2.0 and < 6.0 => 2,
                >= 6.0 and < 12.0 => 3,
                >= 12.0 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(bilirubin))
            };
        }

        /// <summary>
        /// Checks run from the highest score down and the first match wins, so drug doses take
        /// precedence over the blood-pressure test. For example, dopamine 10 with no other drug
        /// returns 3 before MAP is looked at.
        /// </summary>
        static int CalculateCardiovascularScore(int mounth, double meanArterialPressure, double dopamine, double dobutamine, double epinephrine, double norepinephrine)
        {
            // score 4
            if (dopamine > 15 || epinephrine > 0.1 || norepinephrine > 0.1) { return 4; }

            // score 3
            if (dopamine > 5 || (epinephrine > 0 && epinephrine <= 0.1) || (norepinephrine > 0 && norepinephrine <= 0.1))
            {
                return 3;
            }

            // score 2
            if ((dopamine > 0 && dopamine <= 5) || dobutamine > 0) { return 2; }

            // score 1
            if (mounth >= 216)
            {
                // With no qualifying drug, the MAP cutoff depends on the mounth band. Mounth 100
                // falls in 60 to 143, where MAP 60 is below 65 and scores 1. Zero or negative
                // mounth takes the last branch, with a cutoff of 46.
                if (meanArterialPressure < 70) { return 1; }
            }
            else if (mounth < 216 && mounth >= 144)
            {
                if (meanArterialPressure < 67) { return 1; }
            }
            else if (mounth < 144 && mounth >= 60)
            {
                if (meanArterialPressure < 65) { return 1; }
            }
            else if (mounth < 60 && mounth >= 24)
            {
                if (meanArterialPressure < 62) { return 1; }
            }
            else if (mounth < 24 && mounth >= 12)
            {
                if (meanArterialPressure < 60) { return 1; }
            }
            else if (mounth < 12 && mounth >= 1)
            {
                if (meanArterialPressure < 55) { return 1; }
            }
            else
            {
                if (meanArterialPressure < 46) { return 1; }
            }

            return 0;
        }

        static int CalculateCentralNervousSystemScore(int glasgowComaScore)
        {
            // Validate limits the scale to 3 through 15, so the throwing arm, which only values
            // above 15 hit, is not reached through Calculate.
            return glasgowComaScore switch
            {
                15 => 0,
                < 15 and >= 13 => 1,
                < 13 and >= 10 => 2,
                < 10 and >= 6 => 3,
                < 6 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(glasgowComaScore))
            };
        }

        /// <summary>
        /// Picks a band by mounth with the same cutoffs as the cardiovascular method, then a
        /// creatinine threshold within it. Mounth 30 with creatinine 1.0 falls in 0.9 to 1.6 for a
        /// score of 2.
        /// </summary>
        static int CalculateRenalScore(int mounth, double creatinine)
        {
            if (mounth >= 216)
            {
                if (creatinine >= 5) { return 4; }
                if (creatinine >= 3.5 && creatinine < 5) { return 3; }
                if (creatinine >= 2.0 && creatinine < 3.5) { return 2; }
                if (creatinine >= 1.2 && creatinine < 2.0) { return 1; }
                if (creatinine < 1.2) { return 0; }

            }
            else if (mounth < 216 && mounth >= 144)
            {
                if (creatinine >= 4.2) { return 4; }
                if (creatinine >= 2.9 && creatinine < 4.2) { return 3; }
                if (creatinine >= 1.7 && creatinine < 2.9) { return 2; }
                if (creatinine >= 1.0 && creatinine < 1.7) { return 1; }
                if (creatinine < 1.0) { return 0; }

            }
            else if (mounth < 144 && mounth >= 60)
            {
                if (creatinine >= 2.6) { return 4; }
                if (creatinine >= 1.8 && creatinine < 2.6) { return 3; }
                if (creatinine >= 1.1 && creatinine < 1.8) { return 2; }
                if (creatinine >= 0.7 && creatinine < 1.1) { return 1; }
                if (creatinine < 0.7) { return 0; }

            }
            else if (mounth < 60 && mounth >= 24)
            {
                if (creatinine >= 2.3) { return 4; }
                if (creatinine >= 1.6 && creatinine < 2.3) { return 3; }
                if (creatinine >= 0.9 && creatinine < 1.6) { return 2; }
                if (creatinine >= 0.6 && creatinine < 0.9) { return 1; }
                if (creatinine < 0.6) { return 0; }

            }
            else if (mounth < 24 && mounth >= 12)
            {
                if (creatinine >= 1.5) { return 4; }
                if (creatinine >= 1.1 && creatinine < 1.5) { return 3; }
                if (creatinine >= 0.6 && creatinine < 1.1) { return 2; }
                if (creatinine >= 0.4 && creatinine < 0.6) { return 1; }
                if (creatinine < 0.4) { return 0; }

            }
            else if (mounth < 12 && mounth >= 1)
            {
                if (creatinine >= 1.2) { return 4; }
                if (creatinine >= 0.8 && creatinine < 1.2) { return 3; }
                if (creatinine >= 0.5 && creatinine < 0.8) { return 2; }
                if (creatinine >= 0.3 && creatinine < 0.5) { return 1; }
                if (creatinine < 0.3) { return 0; }

            }
            else
            {
                if (creatinine >= 1.6) { return 4; }
                if (creatinine >= 1.2 && creatinine < 1.6) { return 3; }
                if (creatinine >= 1.0 && creatinine < 1.2) { return 2; }
                if (creatinine >= 0.8 && creatinine < 1.0) { return 1; }
                if (creatinine < 0.8) { return 0; }
            }

            // Every band covers all finite creatinine values, so only NaN gets here.
            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(creatinine));
        }

        static int CalculatePSofaScore(PSofaInputDto data)
        {
            // Both respiratory methods are called, but Validate rejects input where PaO2 and SpO2
            // are both positive or both non-positive, so exactly one of them adds points and the
            // total stays within 0 to 24.
            int score = 0;
            score += CalculcateRespiratoryScoreWithPaO2(data.PaO2, data.FiO2);
            score += CalculcateRespiratoryScoreWithSpO2(data.SpO2, data.FiO2);
            score += CalculateCoagulationScore(data.Platelets);
            score += CalculateLiverScore(data.Bilirubin);
            score += CalculateCardiovascularScore(data.Mounth, data.MeanArterialPressure, data.Dopamime, data.Dobutamine, data.Epinephrine, data.Norepinephrine);
            score += CalculateCentralNervousSystemScore(data.GlasgowComaScale);
            score += CalculateRenalScore(data.Mounth, data.Creatinine);
            return score;
        }
        static string CalculateExpectedMortalityRange(int sofaScore)
        {
            // Any total from 0 to 24 matches an arm; for example, 13 gives "30 - 40%". The labels
            // are fixed text and are not localized.
            return sofaScore switch
            {
                >= 0 and <= 4 => "< 10%",
                >= 5 and <= 8 => "10 - 15%",
                >= 9 and <= 12 => "15 - 20%",
                >= 13 and <= 16 => "30 - 40%",
                >= 17 and <= 20 => "50 - 60%",
                >= 21 and <= 24 => "70 - 90%",
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(sofaScore))
            };
        }

        static List<string> Validate(PSofaInputDto data)
        {
            var errors = new List<string>();

            // && binds tighter than ||, so this fires when neither PaO2 nor SpO2 is positive, or
            // when FiO2 is under 20 whatever the oxygen values are. Every check in this method
            // runs, so a single call can return several messages.
            if (data.PaO2 <= 0 && data.SpO2 <= 0 || data.FiO2 < 20) { errors.Add(_localizer["PaO2orFiO2orSpO2IsInvalid"]); }
            if (data.PaO2 > 0 && data.SpO2 > 0) { errors.Add(_localizer["PaO2andSpO2cannotbefilledatthesametime"]); }
            if (data.Platelets <= 0) { errors.Add(_localizer["PlateletesIsInvalid"]); }
            if (data.Bilirubin <= 0) { errors.Add(_localizer["BilirubinIsInvalid"]); }
            // MAP may be zero if any vasoactive dose is positive; the input is rejected only when
            // MAP and all four doses are non-positive.
            if (data.MeanArterialPressure <= 0
                && data.Dobutamine <= 0
                && data.Dopamime <= 0
                && data.Epinephrine <= 0
                && data.Norepinephrine <= 0)
            {
                errors.Add(_localizer["MAPorVazoShouldBeEntered"]);
            }

            if (data.GlasgowComaScale < 3 || data.GlasgowComaScale > 15) { errors.Add(_localizer["GCSInvalid"]); }
            if (data.Creatinine <= 0) { errors.Add(_localizer["CreatinineIsInvalid"]); }

            return errors;
        }
    }
}
