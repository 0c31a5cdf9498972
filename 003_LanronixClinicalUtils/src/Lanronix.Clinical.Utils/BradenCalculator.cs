/*
 * Produces a Braden total by adding six integer subscale values from the input exactly as
 * supplied. There are no range checks, so the score's range depends on what callers pass, and a
 * null input throws.
 */
using System;
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils
{
    public static class BradenCalculator
    {
        public static BradenResultDto Calculate(BradenInputDto data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));

            var output = new BradenResultDto();

            output.Score = CalcBradenScore(data);

            return output;
        }

        #region Braden Calculator Helpers

        private static int CalcBradenScore(BradenInputDto data)
        {
            return data.Activity + data.Friction + data.Mobility + data.Moisture + data.Nutrition + data.SensoryPerception;
        }
        #endregion
    }
}
