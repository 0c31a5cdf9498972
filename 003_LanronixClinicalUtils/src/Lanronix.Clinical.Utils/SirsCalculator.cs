/*
 * Derives five yes/no flags from one set of vital signs, lab values and clinical flags. A base
 * check counts how many of four threshold tests fire and passes when at least two do. The other
 * four flags each need that base check plus further conditions, and the severe-sepsis and
 * septic-shock flags build on the sepsis flag. Each flag recomputes its prerequisite checks from
 * the input instead of reusing earlier results, so the flags can be computed in any order.
 */
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils
{
    public static class SirsCalculator
    {
        public static SirsResultDto Calculate(SirsInputDto data)
        {
            if (data == null) 
                throw new ArgumentNullException(nameof(data));  

            var resultDto = new SirsResultDto
            {
                GetSirs = SirsCriteria(data),

                GetSepsis = SepsisCriteria(data),

                GetSevereSepsis = CalcSevereSepsisCriteria(data),

                GetSepticShock = CalcSepticShockCriteria(data),
                
                GetMods = CalcMultipleOrganDysfunctionSyndromeCriteria(data),
            };

            return resultDto;   
        }

        /// <summary>
        /// Example: Temp 39, HeartRate 95, RespiratoryRate 18, Paco2 40 and Wbc 8000 fire only the
        /// temperature and heart-rate tests, so i = 2 and this returns true.
        /// </summary>
        private static bool SirsCriteria(SirsInputDto data)
        {
            var i = 0;
            if (TemperatureScore(data.Temp))
                i += 1;
            if (HeartRateScore(data.HeartRate))
                i += 1;
            if (RespiratoryRateScore(data.RespiratoryRate, data.Paco2))
                i += 1;
            if (WhiteBloodCellScore(data.Wbc))
                i += 1;
            if (i >= 2)
                return true;
            return false;
        }

        private static bool SepsisCriteria(SirsInputDto data)
        {
            if(SirsCriteria(data))
                if(data.Infection)
                    return true;
            return false;
        }

        private static bool CalcSevereSepsisCriteria(SirsInputDto data)
        {
            // Either lactic acidosis or a systolic pressure below 90 is enough on top of sepsis; a
            // pressure of exactly 90 does not count.
            if (SepsisCriteria(data))
                if (data.LacticAcidosis || data.SystolicBloodPressure < 90)
                    return true;
            return false;
        }

        private static bool CalcSepticShockCriteria(SirsInputDto data)
        {
            if (SepsisCriteria(data))
                if(data.Hypotension)
                    return true;
            return false;
        }

        private static bool CalcMultipleOrganDysfunctionSyndromeCriteria(SirsInputDto data)
        {
            if (SirsCriteria(data))
                if (data.Mods)
                    return true;
            return false;
        }


        internal static bool TemperatureScore(int temp)
        {
            // Both bounds are normal values: 36 and 38 return false, while 35 and 39 return true.
            if (temp < 36 || temp > 38)
                return true;
            return false;
        }
        internal static bool HeartRateScore(int hr)
        {
            if (hr > 90)
                return true;
            return false;
        }
        internal static bool RespiratoryRateScore(int rr, int paco2)
        {
            // Either a rate above 20 or a Paco2 below 32 is enough on its own to fire this test.
            if (rr > 20 || paco2 < 32)
                return true;
            return false;
        }
        internal static bool WhiteBloodCellScore(double wbc)
        {
            if (wbc < 4000 || wbc > 12000)
                return true;
            return false;
        }
    }
}
