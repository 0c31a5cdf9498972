/*
 * Produces a Braden Q total by summing eight integer subscale values: the six the Braden
 * calculator uses plus tissue perfusion and physical. Values are taken as given without range
 * checks, and a null input throws ArgumentNullException.
 */
using System;
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils
{
    public static class BradenQCalculator
    {
        /// <summary>
        /// محاسبه نمره برادن ک
        /// </summary>
        public static BradenQResultDto Calculate(BradenQInputDto data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            BradenQResultDto output = new BradenQResultDto();

            output.Score = CalcBradenQScore(data);

            return output;
        }

        #region Braden Calculator Helpers

        private static int CalcBradenQScore(BradenQInputDto data)
        {
            return data.Activity + data.Friction + data.Mobility + data.Moisture + data.Nutrition + data.SensoryPerception + data.TissuePerfusion + data.Physical;
        }
        #endregion
    }
}
