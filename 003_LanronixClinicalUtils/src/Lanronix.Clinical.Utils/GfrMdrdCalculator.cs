/*
 * Estimates glomerular filtration rate with the MDRD form: 186 × creatinine^−1.154 × age^−0.203,
 * times 0.742 for female and 1.21 for black patients, rounded to two decimals. Calculate stores
 * the localizer in a static field for Validate, then returns warnings only when a check fails, or
 * Gfr otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;
using Microsoft.Extensions.Localization;

namespace Lanronix.Clinical.Utils;

public static class GfrMdrdCalculator
{
    private static IStringLocalizer<ClinicalResource> _localizer;
    
    public static GfrResultDto Calculate(GfrInputDto data, IStringLocalizer<ClinicalResource> localizer)
    {
        if (data == null) 
            throw new ArgumentNullException(nameof(data));
        
        if (localizer == null)
            throw new ArgumentNullException(nameof(localizer));
        
        _localizer = localizer;
        
        var result = new GfrResultDto();

        var warnings = Validate(data);
        
        if (warnings.Any())
        {
            result.Warnings.AddRange(warnings);
            return result;
        }

        result.Gfr = CalcGfr(data);

        return result;
    }

    /// <summary>
    /// Any value other than Female, including an undefined one, leaves the product unchanged.
    /// </summary>
    private static double GenderMultiplier(Gender gender)
        => gender switch
        {
            Gender.Female => 0.742,
            _ => 1
        };
    
    private static double RaceMultiplier(bool isBlack)
        => isBlack switch
        {
            true => 1.21,
            _ => 1
        };

    private static double CalcGfr(GfrInputDto data)
    {
        // The negative exponents make the estimate fall as creatinine or age rises. Both must be
        // positive, which Validate enforces before this runs.
        var result = 186 
                     * Math.Pow(data.SerumCreatinine, -1.154) 
                     * Math.Pow(data.Age, -0.203) 
                     * GenderMultiplier(data.Gender) 
                     * RaceMultiplier(data.IsBlack);
        
        return Math.Round(result,2);
    }

    private static List<string> Validate(GfrInputDto data)
    {
        var result = new List<string>();
    
        // Ages under 18 are refused. A non-positive creatinine is also refused, because zero
        // raised to a negative power is infinite.
        if(data.Age < 18)
            result.Add(_localizer["AgeIsInvalid"]);
        if(data.SerumCreatinine <= 0)
            result.Add(_localizer["SerumCreatinineIsInvalid"]);

        return result;
    }
}
