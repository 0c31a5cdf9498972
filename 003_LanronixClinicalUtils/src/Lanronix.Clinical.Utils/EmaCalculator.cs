/*
 * Sums twelve input scores into two totals. Calculate requires both data and localizer, then
 * Validate checks every public double property of the input against 0 to 1 and returns only
 * warnings if any fail. Otherwise six clinical fields are added into ClinicalFindings and six
 * laboratory fields into LaboratoryFindings.
 */
using Lanronix.Clinical.Utils.Dto;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lanronix.Clinical.Utils
{
    public static class EmaCalculator
    {
        /// <summary>
        /// Overwritten on each call before Validate uses it to build messages.
        /// </summary>
        private static IStringLocalizer<ClinicalResource> _localizer;

        public static EmaResultDto Calculate(EmaInputDto data, IStringLocalizer<ClinicalResource> localizer)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            if (localizer == null)
                throw new ArgumentNullException(nameof(localizer));

            _localizer = localizer;

            EmaResultDto result = new EmaResultDto();

            var warnings = Validate(data);
            if (warnings.Any()) // If there are any invalid values
            {
                result.Warnings.AddRange(warnings); // Add the validation errors to warnings list
                return result; // Return early
            }

            result.ClinicalFindings = CalcClinicalFindings(data);
            result.LaboratoryFindings = CalcLaboratoryFindings(data);

            return result;
        }

        private static double CalcClinicalFindings(EmaInputDto data)
        {
            // If these fields are doubles, Validate holds each to 0..1, so this sum lies between 0
            // and 6.
            return data.BodyTemperature
                 + data.Respiratory
                 + data.Cardiovascular
                 + data.Gastrointestinal
                 + data.SkinAndSubcutaneousLesions
                 + data.NonSpecific;
        }

        private static double CalcLaboratoryFindings(EmaInputDto data)
        {
            return data.LeukocyteCount
                 + data.ImmatureTotalNeutrophilRatio
                 + data.PlateletCount
                 + data.CrpOrProcalcitonin
                 + data.BloodSugarFollowUp
                 + data.MetabolicAcidosis;
        }

        private static IEnumerable<string> Validate(EmaInputDto data)
        {
            var warningList = new List<string>();

            // Reflection picks up every public property, so a new double field is range-checked
            // automatically. Properties of other types, including nullable doubles, are skipped.
            var properties = typeof(EmaInputDto).GetProperties();

            foreach (var property in properties)
            {
                if (property.PropertyType == typeof(double)) // If the property is double
                {
                    var value = (double)property.GetValue(data);
                    // The message key is the property name plus IsInvalid, so PlateletCount
                    // becomes PlateletCountIsInvalid. Each bad field adds its own warning.
                    if (value is < 0 or > 1) // If its out of range
                        warningList.Add(_localizer[property.Name + "IsInvalid"]);
                }
            }

            return warningList;
        }
    }
}
