/*
 * Turns a Snap2InputDto into a Snap2ResultDto. Calculate rejects null arguments, stores the
 * localizer in a static field, then runs Validate and returns only localized warnings if any check
 * fails. Otherwise it fills three values: the Snap2 sum of six banded point lookups, the SnapPe2
 * sum that adds three birth-related lookups on top of it, and a mortality percentage chosen by the
 * band the SnapPe2 total falls in. The helpers are pure, so each recomputation of a sum gives the
 * same value.
 */
using System;
using System.Linq;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Resources;
using Microsoft.Extensions.Localization;

namespace Lanronix.Clinical.Utils
{
    public static class Snap2Calculator
    {
        /// <summary>
        /// Keeps whichever localizer the latest Calculate call passed; it must be set before
        /// Validate reads it.
        /// </summary>
        private static IStringLocalizer<ClinicalResource> _localizer;

        public static Snap2ResultDto Calculate(Snap2InputDto data, IStringLocalizer<ClinicalResource> localizer)
        {
            if(data == null)
                throw new ArgumentNullException(nameof(data));

            if (localizer == null)
                throw new ArgumentNullException(nameof(localizer));

            _localizer = localizer;

            var result = new Snap2ResultDto();

            var validationResult = Validate(data);
            // Any warning stops scoring, so no score is computed from input that failed a check.
            if (validationResult.Any())
            {
                result.Warnings.AddRange(validationResult);

                return result;
            }

            result.Snap2Score = CalculateSnap2(data);
            result.SnapPe2Score = CalculateSnapPe2(data);
            result.ExpectedMortalityRate = CalcMortalityRate(data);

            return result;
        }

        #region Snap2 Calculate

        /// <summary>
        /// Below 20 scores 19, 20 to 29 scores 9, and 30 and up scores 0; for example, 25 gives 9.
        /// </summary>
        private static int CalcAverageArterialPressureIndex(int averageArterialPressure)
        {
            if (averageArterialPressure < 20)
                return 19;

            if (averageArterialPressure >= 20 && averageArterialPressure <= 29)
                return 9;

            return 0;
        }

        /// <summary>
        /// 35 to 35.6 inclusive scores 8; for example, 35.3 gives 8 and 35.7 gives 0.
        /// </summary>
        private static int MinimumTemperatureIndex(double minimumTemperature)
        {
            if (minimumTemperature < 35)
                return 15;

            if (minimumTemperature >= 35 && minimumTemperature <= 35.6)
                return 8;

            return 0;
        }

        /// <summary>
        /// Divides Po2 by Fio2 as given, with no percent scaling; for example, 0.6 over 0.4 is 1.5,
        /// which scores 5. Validate rejects a Fio2 of 0 or below first.
        /// </summary>
        private static int Po2Fio2Index(double Po2, double Fio2)
        {
            double po2DivFio2 = Po2 / Fio2;
            if (po2DivFio2 < 0.3)
                return 28;

            if (po2DivFio2 >= 0.3 && po2DivFio2 < 1.0)
                return 16;

            if (po2DivFio2 >= 1.0 && po2DivFio2 < 2.5)
                return 5;

            return 0;
        }

        /// <summary>
        /// Anything above 7.19, such as 7.195, scores 0.
        /// </summary>
        private static int MinimumPlasmapHIndex(double minimumPlasmapH)
        {
            if (minimumPlasmapH < 7.1)
                return 16;

            if (minimumPlasmapH >= 7.1 && minimumPlasmapH <= 7.19)
                return 7;

            return 0;
        }

        private static int MultipleSeizuresIndex(bool multipleSeizures)
        {
            if (multipleSeizures)
                return 19;

            return 0;
        }

        /// <summary>
        /// 0.1 to 0.9 inclusive scores 5; for example, 0.95 scores 0.
        /// </summary>
        private static int Diuresis(double diuresis)
        {
            if (diuresis < 0.1)
                return 18;

            if (diuresis >= 0.1 && diuresis <= 0.9)
                return 5;

            return 0;
        }

        /// <summary>
        /// Every lookup is non-negative, so the sum runs from 0 to 19+15+28+16+19+18 = 115.
        /// </summary>
        private static int CalculateSnap2(Snap2InputDto data)
        {
            int result = 0;
            result += CalcAverageArterialPressureIndex(data.AverageArterialPressure);
            result += MinimumTemperatureIndex(data.MinimumTemperature);
            result += Po2Fio2Index(data.Po2, data.Fio2);
            result += MinimumPlasmapHIndex(data.MinimumPlasmapH);
            result += MultipleSeizuresIndex(data.MultipleSeizures);
            result += Diuresis(data.Diuresis);

            return result;
        }

        #endregion

        #region SnapPe2 Calculate

        private static int ApgarScore(int apgarScore)
        {
            if (apgarScore < 7)
                return 18;

            return 0;
        }

        private static int BirthWeight(int birthWeight)
        {
            if (birthWeight < 750)
                return 17;

            if (birthWeight >= 750 && birthWeight <= 999)
                return 10;

            return 0;
        }

        private static int Hypotrophy(int hypotrophy)
        {
            if (hypotrophy < 3)
                return 12;

            return 0;
        }

        /// <summary>
        /// Builds on the whole Snap2 sum, so SnapPe2Score is never below Snap2Score; for example, a
        /// Snap2 of 20 with Apgar 5, weight 800 and hypotrophy 4 gives 20+18+10+0 = 48.
        /// </summary>
        private static int CalculateSnapPe2(Snap2InputDto data)
        {
            int result = CalculateSnap2(data);
            result += ApgarScore(data.ApgarScore);
            result += BirthWeight(data.BirthWeight);
            result += Hypotrophy(data.Hypotrophy);

            return result;
        }

        #endregion

        /// <summary>
        /// Recomputes SnapPe2 and maps each ten-point band to a fixed percentage; the total is
        /// never negative, and 80 or more falls through to 63.8. For example, 48 returns 14.7.
        /// </summary>
        private static double CalcMortalityRate(Snap2InputDto data)
        {
            int snapPe2 = CalculateSnapPe2(data);

            if (snapPe2 >= 0 && snapPe2 <= 9)
                return 0.3;

            if (snapPe2 >= 10 && snapPe2 <= 19)
                return 1.6;

            if (snapPe2 >= 20 && snapPe2 <= 29)
                return 3.6;

            if (snapPe2 >= 30 && snapPe2 <= 39)
                return 8;

            if (snapPe2 >= 40 && snapPe2 <= 49)
                return 14.7;

            if (snapPe2 >= 50 && snapPe2 <= 59)
                return 21.4;

            if (snapPe2 >= 60 && snapPe2 <= 69)
                return 32.3;

            if (snapPe2 >= 70 && snapPe2 <= 79)
                return 44.4;

            return 63.8;
        }

        #region Validation

        /// <summary>
        /// Checks only these five fields, collecting every failure instead of stopping at the
        /// first; the remaining fields are scored as given.
        /// </summary>
        private static System.Collections.Generic.List<string> Validate(Snap2InputDto data)
        {
            var warningList = new System.Collections.Generic.List<string>();

            if (data.AverageArterialPressure <= 0)
                warningList.Add(_localizer["AverageArterialPressureIsInvalid"]);

            if (data.MinimumTemperature <= 0)
                warningList.Add(_localizer["TempIsInvalid"]);
            
            if (data.Fio2 <= 0)
                warningList.Add(_localizer["FiO2IsInvalid"]);

            if (data.Po2 <= 0)
                warningList.Add(_localizer["Po2IsInvalid"]);

            if (data.BirthWeight <= 0)
                warningList.Add(_localizer["BirthWeightIsInvalid"]);

            return warningList;
        }

        #endregion
    }
}
