/*
 * Totals a newborn Apgar score by mapping each of five enum observations to 0, 1 or 2 points and
 * summing them, so the result runs from 0 to 10. Calculate checks only for a null input and does
 * no other validation. Each helper gives 2 for its best member, 1 for its middle member and 0 for
 * any other value.
 */
using System;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils
{
    public static class ApgarScoreCalculator
    {
        public static ApgarScoreResultDto Calculate(ApgarInputDto data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));

            var output = new ApgarScoreResultDto();

            output.ApgarScore = CalcApgarScore(data);

            return output;
        }

        #region بخش کمیت

        /// <summary>
        /// محاسبه فعالیت عضله
        /// </summary>
        private static int CalcActivityOrMuscleTone(ActivityOrMuscleTone activityOrMuscleTone)
        {
            // Any other value, including one outside the named members, falls through to 0.
            if (activityOrMuscleTone == ActivityOrMuscleTone.Active)
                return 2;
            else if (activityOrMuscleTone == ActivityOrMuscleTone.SomeExtremityFlexion)
                return 1;

            return 0;
        }

        /// <summary>
        /// محاسبه نبض
        /// </summary>
        private static int CalcPulse(Pulse pulse)
        {
            // Only the two named pulse members score; every remaining value, whatever its meaning,
            // scores 0.
            if (pulse == Pulse.GraterThan110)
                return 2;
            else if (pulse == Pulse.LessThan110)
                return 1;

            return 0;
        }

        /// <summary>
        /// محاسبه عکس العمل
        /// </summary>
        private static int CalcGrimace(Grimace grimace)
        {
            if (grimace == Grimace.SneezeOrCough)
                return 2;
            else if (grimace == Grimace.Grimace)
                return 1;

            return 0;
        }

        /// <summary>
        /// محاسبه تنفس
        /// </summary>
        private static int CalcRespiration(Respiration respiration)
        {
            if (respiration == Respiration.GoodOrCrying)
                return 2;
            else if (respiration == Respiration.IrregularOrSlow)
                return 1;

            return 0;
        }

        #endregion

        #region بخش کیفیت

        /// <summary>
        /// محاسبه رنگ پوست
        /// </summary>
        private static int CalcAppearanceOrColor(AppearanceOrColor appearanceOrColor)
        {
            if (appearanceOrColor == AppearanceOrColor.AllPink)
                return 2;
            else if (appearanceOrColor == AppearanceOrColor.BlueExtremitiesPinkBody)
                return 1;

            return 0;
        }

        #endregion
        /// <summary>
        /// محاسبه نمره آپگار
        /// </summary>
        private static int CalcApgarScore(ApgarInputDto data)
        {
            // The five helpers are independent of each other, so their order here does not affect
            // the 0 to 10 total.
            var output = CalcActivityOrMuscleTone(data.ActivityOrMuscleTone);
            output += CalcAppearanceOrColor(data.AppearanceOrColor);
            output += CalcGrimace(data.Grimace);
            output += CalcPulse(data.Pulse);
            output += CalcRespiration(data.Respiration);

            return output;
        }
    }
}
