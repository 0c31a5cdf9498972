/*
 * Maps the SedationScale chosen in a RassInputDto to an integer RassScore from 4 down to -5, after
 * rejecting null input; CalcRass only forwards to the enum mapping.
 */
using System;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils
{
    public static class RassCalculator
    {
        public static RassResultDto Calculate(RassInputDto data)
        {
            if (data == null) { throw new ArgumentNullException(nameof(data)); }

            var result = new RassResultDto
            {
                RassScore = CalcRass(data)
            };

            return result;
        }

        static int CalcSedationScale(SedationScale sedationScale)
        {
            // Named members map to values from 4 down to -4. The discard arm gives -5 to every
            // other value, including numbers cast to SedationScale that match no member.
            return sedationScale switch
            {
                SedationScale.Combative => 4,
                SedationScale.VeryAgitated => 3,
                SedationScale.Agitated => 2,
                SedationScale.Restless => 1,
                SedationScale.AlertAndCalm => 0,
                SedationScale.Drowsy => -1,
                SedationScale.LightSedation => -2,
                SedationScale.ModerateSedation => -3,
                SedationScale.DeepSedation => -4,
                _ => -5,
            };
        }

        static int CalcRass(RassInputDto data)
        {
            return CalcSedationScale(data.SedationScale);
        }
    }
}
