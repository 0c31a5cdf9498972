/*
 * Scores a SofaInputDto: Calculate rejects null arguments, stores the localizer in a static field,
 * and returns only localized warnings if Validate finds any. Otherwise six organ subscores, each 0
 * to 4, are summed and the total is mapped to a mortality range string. Validation must come
 * first, because scoring reads HasHypoTension.Value and divides by FiO2, and the subscore helpers
 * throw ArgumentException with a localized message when no band matches.
 */
using System;
using System.Linq;
using Lanronix.Clinical.Utils.Enums;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Resources;
using Microsoft.Extensions.Localization;

namespace Lanronix.Clinical.Utils
{
    public static class SofaCalculator
    {
        /// <summary>
        /// Keeps whichever localizer the latest Calculate call passed; Validate and the throw paths
        /// read it.
        /// </summary>
        private static IStringLocalizer<ClinicalResource> _localizer;
        public static SofaResultDto Calculate(SofaInputDto data, IStringLocalizer<ClinicalResource> localizer)
        {
            if(data == null)
                throw new ArgumentNullException(nameof(data));

            if (localizer == null)
                throw new ArgumentNullException(nameof(localizer));

            _localizer = localizer;

            var result = new SofaResultDto();

            var validationResult = Validate(data);
            if (validationResult.Any())
            {
                result.Warnings.AddRange(validationResult);

                return result;
            }

            result.SofaScore = CalculateSofaScore(data);
            // Maps the stored total instead of scoring the input again.
            result.ExpectedMortalityRange = CalculateExpectedMortalityRange(result.SofaScore);

            return result;
        }

        /// <summary>
        /// FiO2 is read as a percentage; for example, PaO2 90 with FiO2 30 gives 300, which scores
        /// 1. Below 200 only VentilationType.MV reaches 3 or 4, any other type stays at 2, and a
        /// NaN ratio fails every test and throws.
        /// </summary>
        private static int CalculcateRespiratoryScore(double pao2, double fio2, VentilationType ventilationType)
        {
            var po2DivFio2 = pao2 / (fio2 / 100);
            if (po2DivFio2 >= 400)
                return 0;

            if (po2DivFio2 < 400 && po2DivFio2 >= 300)
                return 1;

            if (po2DivFio2 < 300 && po2DivFio2 >= 200 || (po2DivFio2 < 200 && ventilationType != VentilationType.MV))
                return 2;

            if (po2DivFio2 < 200 && po2DivFio2 >= 100 && ventilationType == VentilationType.MV)
                return 3;

            if (po2DivFio2 < 100 && ventilationType == VentilationType.MV)
                return 4;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(pao2));
        }
        /// <summary>
        /// Arms run top to bottom; for example, 120 scores 1, and NaN matches no relational pattern
        /// and throws.
        /// </summary>
        private static int CalculateCoagulationScore(double platelets)
        {
            return platelets switch
            {
                >= 150 => 0,
                < 150 and >= 100 => 1,
                < 100 and >= 50 => 2,
                < 50 and >= 20 => 3,
                < 20 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(platelets))
            };
        }

        /// <summary>
        /// For example, 4.5 scores 2; NaN matches no arm and throws.
        /// </summary>
        private static int CalculateLiverScore(double bilirubin)
        {
            return bilirubin switch
            {
                < 1.2 => 0,
                >= 1.2 and < 2 => 1,
                >= 2 and < 6 => 2,
                >= 6 and < 12 => 3,
                >= 12 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(bilirubin))
            };
        }

        /// <summary>
        /// Returns 0 whenever hasHypoTension is false. With it true, the highest tier is tested
        /// first: dopamine 10 with epinephrine 0.2 scores 4, dopamine 10 alone scores 3, dobutamine
        /// alone scores 2, and MAP below 70 without drugs scores 1.
        /// </summary>
        private static int CalculateCardiovascularScore(bool hasHypoTension, double meanArterialPressure, double dopamine,
            double dobutamine, double epinephrine, double norepinephrine)
        {
            if (hasHypoTension)
            {
                if (dopamine > 15 || epinephrine > 0.1 || norepinephrine > 0.1)
                    return 4;

                if (dopamine > 5 || (epinephrine > 0 && epinephrine <= 0.1) ||
                    (norepinephrine > 0 && norepinephrine <= 0.1))
                    return 3;

                if ((dopamine > 0 && dopamine <= 5) || dobutamine > 0)
                    return 2;

                if (meanArterialPressure < 70)
                    return 1;
            }

            return 0;
        }

        /// <summary>
        /// Values above 15 match no arm and throw, but Validate already rejects anything outside 3
        /// to 15.
        /// </summary>
        private static int CalculateCentralNervousSystemScore(int glasgowComaScore)
        {
            return glasgowComaScore switch
            {
                15 => 0,
                < 15 and >= 13 => 1,
                < 13 and >= 10 => 2,
                < 10 and >= 6 => 3,
                < 6 => 4,
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(glasgowComaScore))
            };
        }

        /// <summary>
        /// The top two tiers test creatinine and urine output together, so the worse one decides:
        /// creatinine 1.0 with urine 300 scores 3, and urine below 200, including the 0 that
        /// Validate accepts, scores 4.
        /// </summary>
        private static int CalculateRenalScore(double creatinine, double urineOutput)
        {
            if (creatinine >= 5 || urineOutput < 200)
                return 4;

            if (creatinine >= 3.5 && creatinine < 5 || (urineOutput < 500 && urineOutput >= 200))
                return 3;

            if (creatinine >= 2 && creatinine < 3.5)
                return 2;

            if (creatinine >= 1.2 && creatinine < 2)
                return 1;

            if (creatinine < 1.2)
                return 0;

            throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(creatinine));
        }

        /// <summary>
        /// Validate has already warned on a null HasHypoTension, so .Value finds a value here. The
        /// sum lies from 0 to 24.
        /// </summary>
        private static int CalculateSofaScore(SofaInputDto data)
        {
            int result = 0;

            result += CalculcateRespiratoryScore(data.PaO2, data.FiO2, data.TypeOfVentilation);
            result += CalculateCoagulationScore(data.Platelets);
            result += CalculateLiverScore(data.Bilirubin);
            result += CalculateCardiovascularScore(data.HasHypoTension.Value, data.MeanArterialPressure,
                data.Dopamime, data.Dobutamine, data.Epinephrine, data.Norepinephrine);
            result += CalculateCentralNervousSystemScore(data.GlasgowComaScale);
            result += CalculateRenalScore(data.Creatinine, data.UrineOutput);

            return result;
        }

        /// <summary>
        /// A sum from 0 to 24 always matches an arm; 15 alone has its own range, and for example 11
        /// gives "40 - 50%".
        /// </summary>
        private static string CalculateExpectedMortalityRange(int sofaScore)
        {
            return sofaScore switch
            {
                >= 0 and <= 6 => "< 10%",
                >= 7 and <= 9 => "15 - 20%",
                >= 10 and <= 12 => "40 - 50%",
                >= 13 and <= 14 => "50 - 60%",
                15 => "> 80%",
                >= 16 and <= 24 => "> 90%",
                _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(sofaScore))
            };
        }

        #region Validation

        /// <summary>
        /// Collects every failing check rather than stopping at the first. FiO2 must be at least
        /// 20, which fits the percent scale used in the respiratory score.
        /// </summary>
        private static System.Collections.Generic.List<string> Validate(SofaInputDto data)
        {
            var warningList = new System.Collections.Generic.List<string>();

            if(!data.HasHypoTension.HasValue)
                warningList.Add(_localizer["HypoTensionExistenceorNonexistenceIsInvalid"]);

            if (data.PaO2 <= 0 || data.FiO2 < 20)
                warningList.Add(_localizer["PaO2orFiO2IsInvalid"]);

            if (data.Platelets <= 0)
                warningList.Add(_localizer["PlateletesIsInvalid"]);

            if(data.Bilirubin <= 0)
                warningList.Add(_localizer["BilirubinIsInvalid"]);

            // Warns only when MAP and all four drug doses are 0 or below, so any one positive
            // value passes.
            if(data.MeanArterialPressure <= 0 && data.Dobutamine <= 0 && data.Dopamime <= 0 && data.Epinephrine <= 0 && data.Norepinephrine <= 0)
                warningList.Add(_localizer["MAPorVazoShouldBeEntered"]);

            if(data.GlasgowComaScale < 3 || data.GlasgowComaScale > 15)
                warningList.Add(_localizer["GCSInvalid"]);

            if(data.Creatinine <= 0)
                warningList.Add(_localizer["CreatinineIsInvalid"]);

            if(data.UrineOutput < 0)
                warningList.Add(_localizer["UrineOutputIsInvalid"]);

            return warningList;
        }

        #endregion
    }
}
