/*
 * Adds the Eskuda, Tissue and Wound values of a PushInputDto into a PushResultDto score, after
 * rejecting null input.
 */
using System;
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils
{
    public static class PushCalculator
    {
        public static PushResultDto Calculate(PushInputDto data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            var result = new PushResultDto();
            result.Score = CalcPushScore(data);

            return result;
        }

        /// <summary>
        /// A plain integer sum with no range checks; for example, 3, 2 and 4 give 9.
        /// </summary>
        static int CalcPushScore(PushInputDto data)
        {
            return data.Eskuda + data.Tissue + data.Wound;
        }
    }
}
