/*
 * Computes a lung injury score from chest X-ray quadrants, the PaO2/FiO2 ratio, PEEP and
 * compliance. Each component scores 0–4, and the average is rounded to one decimal, giving
 * 0.0–4.0. Calculate stores the localizer statically for Validate and returns warnings only when a
 * check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;
using Microsoft.Extensions.Localization;

namespace Lanronix.Clinical.Utils;

public static class MurrayScoreCalculator
{
    private static IStringLocalizer<ClinicalResource> _localizer;
    public static MurrayResultDto Calculate(MurrayInputDto data, IStringLocalizer<ClinicalResource> localizer)
    {
        if (data == null) 
            throw new ArgumentNullException(nameof(data));
        
        if (localizer == null) 
            throw new ArgumentNullException(nameof(localizer));
        
        _localizer = localizer;
        
        var result = new MurrayResultDto();
        
        var warnings = Validate(data);
        
        if (warnings.Any())
        {
            result.Warnings.AddRange(warnings);
            return result;
        }

        result.MurrayScore = CalcMurray(data);

        return result;
    }

    /// <summary>
    /// Values past ThreeQuadrant, including undefined ones, score the maximum of 4.
    /// </summary>
    private static int CalcCxr(Cxr cxr) =>
        cxr switch
        {
            Cxr.None => 0,
            Cxr.OneQuadrant => 1,
            Cxr.TwoQuadrant => 2,
            Cxr.ThreeQuadrant => 3,
            _ => 4
        };
        
    /// <summary>
    /// Lower bounds are inclusive here, so exactly 300 scores 0. Example: PaO2 90 at 40% gives 225
    /// and scores 1.
    /// </summary>
    private static int CalcPaO2FIO2Index(double PaO2, double Fio2)
    {
        var result = PaO2 / (Fio2/100);

        if (result >= 300) return 0;
        if (result < 300 && result >= 225) return 1;
        if (result < 225 && result >= 175) return 2;
        if (result < 175 && result >= 100) return 3;
        
        return 4;
    }
    
    private static int CalcPeep(double peep)
    {
        if (peep <= 5) return 0;
        if (peep > 5 && peep <= 8) return 1;
        if (peep > 8 && peep <= 11) return 2;
        if (peep > 11 && peep <= 14) return 3;
        
        return 4;
    }
    
    /// <summary>
    /// Compliance is tidal volume divided by the pressure difference between PIP and PEEP. Example:
    /// 500 / (25 − 10) ≈ 33.3, which scores 3.
    /// </summary>
    private static int CalcCompliance(double tv, double pip, double peep)
    {
        var result = tv / (pip - peep);

        if (result >= 80) return 0;
        if (result >= 60 && result < 80) return 1;
        if (result is >= 40 and < 60) return 2;
        if (result is >= 20 and < 40) return 3;
        
        return 4;
    }

    /// <summary>
    /// The four components are summed and divided by 4. Example: 2 + 1 + 2 + 3 = 8 gives 2.0.
    /// </summary>
    private static double CalcMurray(MurrayInputDto data)
    {
        double result = CalcCxr(data.Cxr);

        result += CalcPaO2FIO2Index(data.PaO2, data.Fio2);

        result += CalcPeep(data.Peep);

        result += CalcCompliance(data.TidalVolume, data.Pip, data.Peep);

        result /= 4;
        
        return Math.Round(result,1);
    }

    private static List<string> Validate(MurrayInputDto data)
    {
        var result = new List<string>();
        
        // A non-positive FiO2 always adds this message. If PaO2 is also non-positive, the check
        // below adds a second one.
        if(data.Fio2 <= 0) 
            result.Add(_localizer["FiO2IsInvalid"]);
        
        if(data.Fio2 <= 0 && data.PaO2 <= 0) 
            result.Add(_localizer["VentilationNotError"]);

        if(data.TidalVolume <= 0) 
            result.Add(_localizer["TidalVolumeMustbePozitive"]);

        return result;
    }
}
