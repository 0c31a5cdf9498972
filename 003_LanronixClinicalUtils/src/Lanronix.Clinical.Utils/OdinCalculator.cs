/*
 * Turns seven organ-failure flags into a logistic mortality percentage. Each true flag adds a
 * fixed coefficient to an intercept of −3.59, and e^x / (1 + e^x) × 100 is rounded to two
 * decimals. Only null input is rejected.
 */
using System;
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils;

public static class OdinCalculator
{
    public static OdinResultDto Calculate(OdinInputDto data)
    {
        if (data == null) throw new ArgumentNullException(nameof(data));

        var result = new OdinResultDto
        {
            ExpectedMR = CalcMR(data)
        };

        return result;
    }
    
    /// <summary>
    /// Each flag helper returns its coefficient when true and 0 otherwise.
    /// </summary>
    private static double CalcRespiratory(bool respiratory)
    {
        if (respiratory) return 1.09;
        return 0;
    }
    
    private static double CalcCardiovascular(bool cardiovascular)
    {
        if (cardiovascular) return 1.19;

        return 0;
    }
    
    private static double CalcRenal(bool renal)
    {
        if (renal) return 1.18;
        return 0;
    }
    
    private static double CalcNeurologic(bool neurologic)
    {
        if (neurologic) return 0.99;
        return 0;
    }
    
    private static double CalcHepatic(bool hepatic)
    {
        if (hepatic) return 0.57;
        return 0;
    }
    
    private static double CalcHematologic(bool hematologic)
    {
        if (hematologic) return 0.86;
        return 0;
    }
    
    private static double CalcInfection(bool infection)
    {
        if (infection) return 0.53;
        return 0;
    }
    
    /// <summary>
    /// With no flags set, x = −3.59, e^x ≈ 0.0276, and the result is about 2.69. Every added flag
    /// raises x and therefore the percentage.
    /// </summary>
    private static double CalcMR(OdinInputDto data)
    {
        double survivalFactor = CalcCardiovascular(data.Cardiovascular);
        survivalFactor += CalcHematologic(data.Hematologic);
        survivalFactor += CalcHepatic(data.Hepatic);
        survivalFactor += CalcInfection(data.Infection);
        survivalFactor += CalcNeurologic(data.Neurologic);
        survivalFactor += CalcRenal(data.Renal);
        survivalFactor += CalcRespiratory(data.Respiratory);
        double x = -3.59 + survivalFactor;

        var result = Math.Pow(Math.E, x) / (1 + Math.Pow(Math.E, x));
        return Math.Round(result * 100, 2);
    }
}
