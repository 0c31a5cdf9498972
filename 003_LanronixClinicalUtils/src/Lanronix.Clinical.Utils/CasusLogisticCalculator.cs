/*
 * Estimates a mortality percentage from a logistic model. Calculate rejects null input and returns
 * only a warning when IcuDay is below 1, the sole field Validate checks.
 * CalculateLogisticCasusScore adds one coefficient per variable and a negative intercept into a
 * logit, then maps it to a percentage with the logistic function. Continuous inputs contribute
 * slope times value when positive and a fixed constant otherwise, and categorical inputs pick a
 * constant.
 */
using Lanronix.Clinical.Utils.Dto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanronix.Clinical.Utils
{
    public static class CasusLogisticCalculator
    {
        public static CasusResultDto Calculate(CasusLogisticInputDto data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }


            CasusResultDto result = new CasusResultDto();

            var warnings = Validate(data);
            if (warnings.Any()) // If any invalid value
            {
                result.Warnings.AddRange(warnings); // Add validation errors to list
                return result; // Return early
            }

            result.LogisticCasus = CalculateLogisticCasusScore(data); // Calculate logistic score based on input data, return result

            return result; // Return result
        }

        private static double CalculateIcuCoef(int icuDay)
        {
            // Arms run from the highest day down, so day 5 matches > 4 and gives 1.2561. Day 1
            // matches no arm and gives 0, and every day after 12 shares the first coefficient.
            return icuDay switch
            {
                > 12 => 2.52890637874871,
                > 11 => 2.37828677981643,
                > 10 => 2.25976324209861,
                > 9 => 2.22688519427624,
                > 8 => 2.10644121111668,
                > 7 => 1.90230009125881,
                > 6 => 1.62600228252731,
                > 5 => 1.49752381427387,
                > 4 => 1.25613797805053,
                > 3 => 1.04260103660051,
                > 2 => 0.837205779134954,
                > 1 => 0.00970852880900659,
                _ => 0
            };
        }

        private static double CalculateNeuroStateCoef(Enums.NeurologicalState neurologicalState)
        {
            // AdequatOrCooperative and any unlisted value fall to the discard arm and add 0 rather
            // than throwing.
            return neurologicalState switch
            {
                Enums.NeurologicalState.ConfusedConversation => 0.473627526175987,
                Enums.NeurologicalState.Sedated => 0.702085221828035,
                Enums.NeurologicalState.DiffuseNeuropathy => 1.471552845392766,
                _ => 0
            };
        }
        private static double CalculateHasIABPumpCoef(bool hasIntraaorticBalloonPump)
        {
            return hasIntraaorticBalloonPump ? 0.677023885206913 : 0;
        }

        private static double CalculateHasVADeviceCoef(bool hasVentricularAssistDevice)
        {
            return hasVentricularAssistDevice ? 2.29762403245967 : 0;
        }

        private static double CalculateHasDialysisCoef(bool hasDialysis)
        {
            return hasDialysis ? 0.410922261707234 : 0;
        }

        private static double CalculateLacticAcidCoef(double lacticAcid)
        {
            // For a non-positive value, the fixed term is exactly half the slope, so lactic acid 0
            // counts as 0.5. A value of 4.0 contributes 0.8463.
            return lacticAcid > 0 ? 0.211575975869539 * lacticAcid : 0.1057879879347695;
        }

        private static double CalculatePressureAdjustedHeartrateScore(double hr, double cvp, double map)
        {
            return hr * cvp / map;
        }

        private static double CalculateParCoef(double hr, double cvp, double map)
        {
            double pressureAdjustedHeartrate = CalculatePressureAdjustedHeartrateScore(hr, cvp, map);

            // The fallback equals the slope times 8, so a zero or negative pressure-adjusted rate
            // counts as 8. MAP is not range-checked, so it must be non-zero for a finite result.
            return pressureAdjustedHeartrate > 0 ? 0.0642750698553367 * pressureAdjustedHeartrate : 0.5142005588426936;

        }

        /// <summary>
        /// Calculates the value based on whether the patient is intubated and respiratory values.
        /// </summary>
        /// <param name="patientIntubated"></param>
        /// <param name="pao2">15-700</param>
        /// <param name="fio2">21-100</param>
        /// <returns></returns>
        private static double CalculateRespiratoryCoef(bool patientIntubated, double pao2, double fio2)
        {
            // This constant equals the slope times 800. The non-positive fallback below equals the
            // slope times 251.
            if (!patientIntubated) return -1.079840481668056;

            double respiratoryScore = (pao2 / (fio2 / 100));

            // PaO2 90 at FiO2 40 gives a ratio of 225, which contributes -0.3037.
            return respiratoryScore > 0 ? -0.00134980060208507 * respiratoryScore : -0.33879995112335254;
        }

        private static double CalculateCreatinineCoef(double creatinine)
        {
            // As with lactic acid, creatinine and bilirubin fall back to half their slope.
            return creatinine > 0 ? 0.306363370376752 * creatinine : 0.153181685188376;
        }

        private static double CalculateBilirubinCoef(double bilirubin)
        {
            return bilirubin > 0 ? 0.22147835228076 * bilirubin : 0.11073917614038;
        }

        private static double CalculatePlateletsCoef(double platelets)
        {
            // The fallback equals the slope times 250. Platelets 200 contribute -0.8450.
            return platelets > 0 ? -0.004225147791518 * platelets : -1.0562869478795;
        }

        private static double CalculateLogisticCasusScore(CasusLogisticInputDto data)
        {
            var icuCoef = CalculateIcuCoef(data.IcuDay);
            var neuState = CalculateNeuroStateCoef(data.NeurologicalState);
            var iabp = CalculateHasIABPumpCoef(data.HasIntraAorticBalloonPump);
            var va = CalculateHasVADeviceCoef(data.HasVentricularAssistDevice);
            var dialysis = CalculateHasDialysisCoef(data.HasDialysis);
            var lacticAcid = CalculateLacticAcidCoef(data.LacticAcid);
            var parCoef = CalculateParCoef(data.HeartRate, data.MaxCvp, data.MeanArterialPressure);
            var respSystem = CalculateRespiratoryCoef(data.IsIntubated, data.Pao2, data.Fio2);
            var serumCreatinine = CalculateCreatinineCoef(data.Creatinine);
            var bilirubin = CalculateBilirubinCoef(data.Bilirubin);
            var platelets = CalculatePlateletsCoef(data.Platelets);

            var logit = respSystem + icuCoef + serumCreatinine + parCoef + bilirubin + dialysis + lacticAcid + iabp + va + platelets + neuState - 5.64120787235573;

            // The logistic function scaled to percent: a logit of 0 gives 1 / 2 * 100 = 50.
            var mortalityPercent = Math.Exp(logit) / (1 + Math.Exp(logit)) * 100;
            // ToZero truncates instead of rounding, so both 12.3456 and 12.349 become 12.34.
            mortalityPercent = Math.Round(mortalityPercent, 2, MidpointRounding.ToZero);

            return mortalityPercent;
        }

        private static List<string> Validate(CasusLogisticInputDto data)
        {
            List<string> warningList = new List<string>();
            // Only IcuDay is validated, and the message gives no upper bound.
            if (data.IcuDay < 1) warningList.Add("Allowed values: 1...");

            return warningList;
        }
    }
}
