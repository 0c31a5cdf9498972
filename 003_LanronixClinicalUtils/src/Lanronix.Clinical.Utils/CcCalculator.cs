/*
 * Computes a creatinine clearance estimate in the Cockcroft–Gault form. Calculate requires both
 * data and localizer, then validates age, gender, creatinine and weight with localized messages,
 * returning only warnings if any check fails. Otherwise Calc divides (140 - age) * weight by 72 *
 * creatinine, CalcGender scales female results by 0.85, and the result is rounded to a whole
 * number.
 */
using Lanronix.Clinical.Utils.Dto;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanronix.Clinical.Utils
{
    public static class CcCalculator
    {
        /// <summary>
        /// Overwritten on each Calculate call before Validate reads it for message text.
        /// </summary>
        private static IStringLocalizer<ClinicalResource> _localizer;

        public static CcResultDto Calculate(CcInputDto data, IStringLocalizer<ClinicalResource> localizer)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            if (localizer == null)
                throw new ArgumentNullException(nameof(localizer));

            _localizer = localizer;

            CcResultDto result = new CcResultDto();

            var warnings = Validate(data);
            if (warnings.Any()) // If there are any invalid values
            {
                result.Warnings.AddRange(warnings); // Add the validation errors to warnings list
                return result; // Return early
            }

            // Example: age 60, weight 70 and creatinine 1.0 give 80 * 70 / 72 = 77.78, or 66.11
            // for a female, so Score is 66, or 78 for a male. Math.Round with no mode rounds exact
            // halves to even.
            result.Score = Math.Round(CalcGender(data, Calc(data)), 0);

            return result;
        }

        /// <summary>
        /// (140 - age) * weight in kg / (72 * Creatinine mg/dl); female * 0.85
        /// </summary>
        private static double Calc(CcInputDto data)
        {
            return CalcAge(data) * data.Weight / CalcCR(data);
        }

        private static int CalcAge(CcInputDto data)
        {
            return 140 - data.Age;
        }


        private static double CalcCR(CcInputDto data)
        {
            // Validate requires creatinine above 0, so this divisor is never zero when Calc runs.
            return 72 * data.Creatinine;
        }


        private static double CalcGender(CcInputDto data, double score)
        {
            if (data.Gender == Enums.Gender.Female)
                return score * 0.85;

            return score;
        }

        private static List<string> Validate(CcInputDto data)
        {
            List<string> warningList = new List<string>();

            // Validação do Age
            if (!(data.Age > 0))
                warningList.Add(_localizer["AgeIsInvalid"]);

            // Validação do Gender
            if (!data.Gender.HasValue)
                warningList.Add(_localizer["GenderCannotBeEmpty"]);

            // Validação do Creatinine
            if (data.Creatinine <= 0)
                warningList.Add(_localizer["CreatinineIsInvalid"]);

            // Validação do Weight
            if (data.Weight <= 0)
                warningList.Add(_localizer["WeightIsInvalid"]);

            return warningList;
        }
    }
}
