/*
 * Adds eye (1–4), verbal (1–5) and motor (1–6) points into a coma scale total from 3 to 15.
 * IsPediatric is copied into the result unchanged and does not alter the scoring. Only null input
 * is rejected; there is no localizer and no warning list.
 */
using System;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils;

public static class GlasgowScoreCalculator
{
    public static GlasgowResultDto Calculate(GlasgowInputDto data)
    {
        if(data == null) 
            throw new ArgumentNullException(nameof(data));
        
        var result = new GlasgowResultDto
        {
            GlasgowResult = CalcGlasgowScore(data),
            IsPediatric = data.IsPediatric
        };
        return result;
    }
    
    /// <summary>
    /// Only the listed answers earn more than 1. Every other value, named or undefined, falls to
    /// the minimum.
    /// </summary>
    private static int CalcEyeResponse(BestEyeRespone eyeRespone) =>
        eyeRespone switch
        {
            BestEyeRespone.Spontaneously => 4,
            BestEyeRespone.ToVerbalCommand => 3,
            BestEyeRespone.ToPain => 2,
            _ => 1
        };
    
    private static int CalcVerbalResponse(BestVerbalResponse verbalResponse) =>
        verbalResponse switch
        {
            BestVerbalResponse.Oriented => 5,
            BestVerbalResponse.Confused=> 4,
            BestVerbalResponse.InappropriateWords=> 3,
            BestVerbalResponse.IncomprehensibleSounds => 2,
            _ => 1
        };
    
    private static int CalcMotorResponse(BestMotorResponse motorResponse) =>
        motorResponse switch
        {
            BestMotorResponse.ObeysCommands => 6,
            BestMotorResponse.LocalizesPain => 5,
            BestMotorResponse.WithdrawalFromPain => 4,
            BestMotorResponse.FlexionToPain => 3,
            BestMotorResponse.ExtensionToPain => 2,
            _ => 1
        };
    
    /// <summary>
    /// Example: eyes open spontaneously (4) plus obeys commands (6) plus confused speech (4) gives
    /// 14.
    /// </summary>
    private static int CalcGlasgowScore(GlasgowInputDto data)
    {
        var result = CalcEyeResponse(data.EyeRespone);
        
        result += CalcMotorResponse(data.MotorResponse);

        result += CalcVerbalResponse(data.VerbalResponse);

        return result;
    }
}
