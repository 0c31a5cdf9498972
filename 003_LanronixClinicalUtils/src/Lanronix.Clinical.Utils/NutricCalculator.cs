/*
 * Scores six intensive-care inputs into integer points, summing to 0–10, and maps the total to an
 * expected mortality percentage. Only null input is rejected. CalcMR recomputes the score instead
 * of reusing NutricScore.
 */
using System;
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils;
public static class NutricCalculator
{
    public static NutricResultDto Calculate(NutricInputDto data)
    {
        if (data == null) throw new ArgumentNullException(nameof(data));
        
        var result = new NutricResultDto
        {
            NutricScore = CalcNutric(data),

            ExpectedMR = CalcMR(data)
        };

        return result;
    }
    
    /// <summary>
    /// 49 scores 0, 50–74 score 1, and 75 or older scores 2.
    /// </summary>
    private static int CalcAge(int age)
    {
        if (age < 50) return 0;
        if (age >= 50 && age <= 74) return 1;
        
        return 2;
    }

    /// <summary>
    /// Example: 22 falls in 20–27 and scores 2; 28 or more scores 3.
    /// </summary>
    private static int CalcApache(int apache)
    {
        if (apache < 15) return 0;
        if (apache >= 15 && apache <= 19) return 1;
        if (apache >= 20 && apache <= 27) return 2;
        
        return 3;
    }

    private static int CalcSofa(int sofa)
    {
        if (sofa < 6) return 0;
        if (sofa >= 6 && sofa <= 9) return 1;
        
        return 2;
    }

    private static int CalcComorbidities(int comorbidities)
    {
        if (comorbidities < 2) return 0;
        
        return 1;
    }

    /// <summary>
    /// Any non-zero value, including a negative one, adds a point.
    /// </summary>
    private static int CalcIcu(int icu)
    {
        if (icu == 0) return 0;
        
        return 1;
    }

    /// <summary>
    /// The point starts at 400.
    /// </summary>
    private static int CalcIl6(int il6)
    {
        if (il6 <= 399) return 0;
        
        return 1;
    }

    private static int CalcNutric(NutricInputDto data)
    {
        var score = CalcAge(data.Age);
        
        score += CalcApache(data.Apache2);
        
        score += CalcComorbidities(data.Comorbidities);
        
        score += CalcIcu(data.IcuAdmit);
        
        score += CalcIl6(data.Il6);
        
        score += CalcSofa(data.SofaScore);
        
        return score;
    }

    /// <summary>
    /// Each total has its own value. Example: 4 returns 11, and totals of 10 or more return 80.
    /// </summary>
    private static int CalcMR(NutricInputDto data)
    {
        var score = CalcNutric(data);
        
        if (score == 0) return 1;
        if (score == 1) return 2;
        if (score == 2) return 3;
        if (score == 3) return 8;
        if (score == 4) return 11;
        if (score == 5) return 20;
        if (score == 6) return 30;
        if (score == 7) return 45;
        if (score == 8) return 58;
        if (score == 9) return 70;
        
        return 80;
    }
}
