/*
 * Computes a multiple organ dysfunction score. Six measures each map to 0–4 points, summed into
 * 0–24, and the sum maps to an expected mortality percentage band. Calculate stores the localizer
 * statically, runs Validate, and returns warnings only on failure. Otherwise it sets ModScore and
 * then ExpectedMR, which recomputes the same sum through CalcModScore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanronix.Clinical.Utils.Dto;
using Microsoft.Extensions.Localization;

namespace Lanronix.Clinical.Utils;

public static class ModScoreCalculator
{
    private static IStringLocalizer<ClinicalResource> _localizer;
    
    public static ModResultDto Calculate(ModInputDto data, IStringLocalizer<ClinicalResource> localizer)
    {
        if (data == null)
            throw new ArgumentNullException(nameof(data));
        
        if (localizer == null)
            throw new ArgumentNullException(nameof(localizer));
        
        _localizer = localizer;
        
        var result = new ModResultDto();

        var warnings = Validate(data);
        
        if (warnings.Any())
        {
            result.Warnings.AddRange(warnings);
            return result;
        }

        result.ModScore = CalcModScore(data);
        result.ExpectedMR = MortalityRate(data);

        return result;
    }

    /// <summary>
    /// Upper bounds are inclusive: 120 scores 1, 80 scores 2, and 20 or below scores 4. The method
    /// is public, so callers may score platelets alone.
    /// </summary>
    public static int CalcPlatelets(double platelets)
    {
        if (platelets > 120) return 0;
        if (platelets > 80 && platelets <= 120) return 1;
        if (platelets > 50 && platelets <= 80) return 2;
        if (platelets > 20 && platelets <= 50) return 3;
       
        return 4;
    }

    /// <summary>
    /// Example: 150 falls in the 120–240 band and scores 3; anything above 240 scores 4.
    /// </summary>
    public static int CalcBilirubin(double bilirubin)
    {
        if (bilirubin <= 20) return 0;
        if (bilirubin is > 20 and <= 60) return 1;
        if (bilirubin is > 60 and <= 120) return 2;
        if (bilirubin is > 120 and <= 240) return 3;
        
        return 4;
    }

    /// <summary>
    /// Example: 250 scores 2, and values above 500 score 4.
    /// </summary>
    public static int CalcCreatine(double creatine)
    {
        if (creatine <= 100) return 0;
        if (creatine > 100 && creatine <= 200) return 1;
        if (creatine > 200 && creatine <= 350) return 2;
        if (creatine > 350 && creatine <= 500) return 3;
        
        return 4;
    }

    /// <summary>
    /// Heart rate is scaled by the ratio of central venous to mean arterial pressure. Example: 100
    /// × 12 / 80 = 15 scores 1. Validate keeps the mean arterial pressure above 0.
    /// </summary>
    private static int CalculatePressureAdjustedHeartrateScore(double hr, double cvp, double map)
    {
        var result = hr * cvp / map;
        
        if (result <= 10) return 0;
        if (result > 10 && result <= 15) return 1;
        if (result is > 15 and <= 20) return 2;
        if (result is > 20 and <= 30) return 3;
        
        return 4;
    }
    
    /// <summary>
    /// Only 15 scores 0. Any value outside 7–15, whether below 7 or above 15, scores 4.
    /// </summary>
    private static int CalcGlasgowScoreIndex(int glasgow) 
    {
        if (glasgow == 15) return 0;
        if (glasgow is <= 14 and >= 13) return 1;
        if (glasgow is <= 12 and >= 10) return 2;
        if (glasgow is <= 9 and >= 7) return 3;
        
        return 4;
    }

    /// <summary>
    /// FiO2 arrives as a percentage and is turned into a fraction first. Example: PaO2 80 at 40%
    /// gives 200 and scores 2.
    /// </summary>
    private static int CalcPaO2FIO2Index(double PaO2, double Fio2)
    {
        var result = PaO2 / (Fio2/100);

        if (result > 300) return 0;
        if (result is > 225 and <= 300) return 1;
        if (result is > 150 and <= 225) return 2;
        if (result is > 75 and <= 150) return 3;
        
        return 4;
    }
    
    private static int CalcModScore(ModInputDto data)
    {
        var score = CalcPlatelets(data.Platelets);
        
        score += CalcBilirubin(data.Bilirubin);
        
        score += CalcCreatine(data.Creatinine);
        
        score += CalculatePressureAdjustedHeartrateScore(data.HeartRate, data.MaxCvp, data.MeanArterialPressure);
        
        score += CalcGlasgowScoreIndex(data.GlasgowComaScale);
        
        score += CalcPaO2FIO2Index(data.Pao2, data.Fio2);

        return score;
    }

    /// <summary>
    /// Example: a sum of 10 falls in 9–12 and returns 25. Sums above 20 return 100.
    /// </summary>
    private static int MortalityRate(ModInputDto data)
    {
        var score = CalcModScore(data);
        
        if (score == 0) return 0;
        if (score is >= 1 and <= 4) return 2;
        if (score is >= 5 and <= 8) return 5;
        if (score is >= 9 and <= 12) return 25;
        if (score is >= 13 and <= 16) return 50;
        if (score is >= 17 and <= 20) return 75;
        
        return 100;
    }

    /// <summary>
    /// Heart rate and mean arterial pressure share the same message text, so the message alone does
    /// not name the failing field.
    /// </summary>
    private static List<string> Validate(ModInputDto data)
    {
        var result = new List<string>();
        
        if (data.MaxCvp <= 0.0 || data.MaxCvp > 50.0)
            result.Add("Allowed values: 0...50");
        
        if (data.HeartRate <= 0.0 || data.HeartRate > 200)
            result.Add("Allowed values: 0...200");
        
        if (data.MeanArterialPressure <= 0.0 ||  data.MeanArterialPressure > 200)
            result.Add("Allowed values: 0...200");
        
        if (data.Platelets <= 0.0 || data.Platelets > 999)
            result.Add("Allowed values: 0...999");   
            
        if(data.Fio2 <= 0.0)
            result.Add(_localizer["VentilationNotError"]);
        
        return result;
    }
}
