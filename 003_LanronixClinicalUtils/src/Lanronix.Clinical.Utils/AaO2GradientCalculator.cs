/*
 * Computes the alveolar-arterial oxygen gradient and an age-based expected gradient from one input
 * object. When any input fails the range checks, it returns localized warnings instead of values.
 * Calculate stores the localizer in a static field that Validate reads, so Calculate must set it
 * before validation runs, and concurrent callers share that field. The two formula methods are
 * public and can be called directly, which skips validation.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Localization;
using System.Linq;
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils
{
    public static class AaO2GradientCalculator
    {
        private static IStringLocalizer<ClinicalResource> _localizer;

        public static AaO2GradientResultDto Calculate(AaO2GradientInputDto data, IStringLocalizer<ClinicalResource> localizer)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            _localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));

            var output = new AaO2GradientResultDto();

            //Check Params
            var warnings = Validate(data);
            if (warnings.Any())
            {
                output.Warnings.AddRange(warnings);
                return output;
            }

            output.Score = CalcAaO2Gradient(data);
            output.ExpectedScore = CalcExpectedAaGradient(data);

            return output;
        }

        public static double CalcAaO2Gradient(AaO2GradientInputDto data)
        {
            // An FiO2 above 1 is taken as a percentage and divided by 100, and the fraction is
            // written back into the input object. So 21 becomes 0.21, while 0.4 or 1 is left as
            // is.
            if (data.FiO2 > 1) data.FiO2 = data.FiO2 / 100;

            // Example: pressure 760, FiO2 0.21, PaCO2 40 and PaO2 90 give 713 * 0.21 - 50 - 90 =
            // 9.73, which is returned as 9.7.
            var result = (data.AtmosphericPressure - 47) * data.FiO2 - data.PaCO2 / 0.8 - data.PaO2;

            return Math.Round(result, 1);
        }

        public static double? CalcExpectedAaGradient(AaO2GradientInputDto data)
        {
            if (!data.AgeAsYear.HasValue) return null;

            // Age 40 gives 40 / 4 + 4 = 14.0. The 4d literal forces floating division, so age 42
            // gives 14.5 rather than 14.
            var result = data.AgeAsYear.Value / 4d + 4;

            return Math.Round(result, 1);
        }

        private static List<string> Validate(AaO2GradientInputDto data)
        {
            var output = new List<string>();

            if (data.FiO2 <= 0) output.Add(_localizer["FiO2IsInvalid"]);
            if (data.PaO2 <= 0) output.Add(_localizer["PaO2IsInvalid"]);
            if (data.PaCO2 <= 0) output.Add(_localizer["PaCO2IsInvalid"]);
            // A null age compares false here, so it raises no warning and only leaves
            // ExpectedScore null.
            if (data.AgeAsYear <= 0) output.Add(_localizer["AgeIsInvalid"]);
            if (data.AtmosphericPressure <= 249) output.Add(_localizer["AtmosphericPressureIsTooLow"]);

            return output;
        }
    }
}
