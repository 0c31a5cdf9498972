/*
 * Estimates operative mortality as a percentage. Each patient factor adds a fixed coefficient, a
 * constant is subtracted, and the logistic function turns the sum into a probability. Calculate
 * checks its arguments and stores the localizer in a static field. It then runs Validate and
 * returns a result holding only warnings if any check fails. Otherwise CalculateEuroScore sums the
 * factor helpers. Validate and the throwing switch arms read the localizer through that field, so
 * the field holds whichever localizer was passed to Calculate last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.Clinical.Utils.Enums;
using Microsoft.Extensions.Localization;

namespace Lanronix.Clinical.Utils;

public static class EuroScoreCalculator
{
    private static IStringLocalizer<ClinicalResource> _localizer;
    
    public static EuroResultDto Calculate(EuroInputDto data, IStringLocalizer<ClinicalResource> localizer)
    {
        if (data == null)
            throw new ArgumentNullException(nameof(data));
        
        if (localizer == null)
            throw new ArgumentNullException(nameof(localizer));
        
        // Must run before Validate and the factor helpers, because they read messages through the
        // static field rather than through a parameter.
        _localizer = localizer;
        
        var result = new EuroResultDto();

        var warnings = Validate(data);
        
        // When any check fails, EuroScore keeps its default value and the caller receives only the
        // collected messages.
        if (warnings.Any())
        {
            result.Warnings.AddRange(warnings);
            return result;
        }

        result.EuroScore = CalculateEuroScore(data);

        return result;
    }
    
    /// <summary>
    /// Ages up to 60 collapse to the floor of 0.0285181. Age 59 gives 60 × 0.0285181 = 1.711086,
    /// which is not above the cut, and age 60 gives 1.7396041 − 1.711086, the same 0.0285181. Age
    /// 70 gives 71 × 0.0285181 − 1.711086 = 0.3136991.
    /// </summary>
    private static double CalculateAgeScore(int age)
    {
        double score = age;
        
        score++;
        
        score *= 0.0285181;

        score = score <= 1.711086 ? 0.0285181 : score - 1.711086;
        
        return score;
    }
    
    /// <summary>
    /// Validate already rejects a missing gender, so the throwing arm is reached only for an enum
    /// value not listed here.
    /// </summary>
    private static double CalculateGenderScore(Gender? gender)
        => gender switch
        {
            Gender.Male => 0,
            Gender.Female => 0.2196434,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(gender))
        };

    /// <summary>
    /// Dialysis returns the highest renal coefficient before clearance is computed, so creatinine
    /// is not needed in that case. Gender.Value is used directly because Validate has already
    /// required a gender.
    /// </summary>
    private static double CalculateRenalImpairmentScore(EuroInputDto data)
    {
        if (data.HasDialises)
            return 0.6421508;

        var creatinineClearance =
            CalculateCreatinineClearance(data.PlasmaCreatinine, data.Age, data.Weight, data.Gender.Value);

        // Exactly 85 falls into the middle band and exactly 50 into the last. For example, a
        // clearance of 68 scores 0.303553.
        return creatinineClearance switch
        {
            > 85 => 0,
            > 50 => 0.303553,
            _ => 0.8592256
        };
    }

    /// <summary>
    /// Cockcroft–Gault clearance, with plasma creatinine divided by 88.4 to convert µmol/L to
    /// mg/dL. Because of precedence, the whole product 72 × creatinine / 88.4 is the divisor.
    /// Example: a male aged 70 weighing 70 with creatinine 88.4 gives 70 × 70 / 72 ≈ 68.06.
    /// </summary>
    private static double CalculateCreatinineClearance(double plasmaCreatinine, int age, double weight, Gender gender)
    {
        var creatinineClearance = (140 - age) * weight;

        if (gender == Gender.Female)
            creatinineClearance *= 0.85;

        creatinineClearance /= 72 * plasmaCreatinine / 88.4;

        return creatinineClearance;
    }
    
    private static double CalculateExtracardiacArteriopathyScore(bool hasExtracardiacArteriopathy)
        => hasExtracardiacArteriopathy ? 0.5360268 : 0;

    private static double CalculatePoorMobilityScore(bool hasPoorMobility)
        => hasPoorMobility ? 0.2407181 : 0;

    private static double CalculatePreviousCardiacSurgeryScore(bool hasPreviousCardiacSurgery)
        => hasPreviousCardiacSurgery ? 1.118599 : 0;

    private static double CalculateHasChronicLungDiseaseScore(bool hasChronicLungDisease)
        => hasChronicLungDisease ? 0.1886564 : 0;

    private static double CalculateHasActiveEndocarditisScore(bool hasActiveEndocarditis)
        => hasActiveEndocarditis ? 0.6194522 : 0;

    private static double CalculateHasCriticalPreoperativeStateScore(bool hasCriticalPreoperativeState)
        => hasCriticalPreoperativeState ? 1.086517 : 0;

    private static double CalculateHasDiabetesOnInsulinScore(bool hasDiabetesOnInsulin)
        => hasDiabetesOnInsulin ? 0.3542749 : 0;

    private static double CalculateNyhaScore(Nyha? nyha)
        => nyha switch
        {
            Nyha.ClassI => 0,
            Nyha.ClassII => 0.1070545,
            Nyha.ClassIII => 0.2958358,
            Nyha.ClassIV => 0.5597929,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"],nameof(nyha))
        };
    
    private static double CalculateHasCcsClass4AnginaScore(bool hasCcsClass4Angina)
        => hasCcsClass4Angina ? 0.2226147 : 0;

    /// <summary>
    /// Validate rejects values of 0 or below, so the last band only sees 0 &lt; lvef ≤ 20. A NaN
    /// matches no comparison and reaches the throw. Example: 35 scores 0.3150652.
    /// </summary>
    private static double CalculateLvFunctionScore(double lvef)
        => lvef switch
        {
            > 50 => 0,
            > 30 and <= 50 => 0.3150652,
            > 20 and <= 30 => 0.8084096,
            <= 20 => 0.9346919,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(lvef))
        };
    
    private static double CalculateHasRecentMiScore(bool hasRecentMi)
        => hasRecentMi ? 0.1528943 : 0;

    /// <summary>
    /// With hypertension flagged, a pressure of 30 or below has no band and throws. Validate
    /// reports that case first, so the throw is not reached through Calculate.
    /// </summary>
    private static double CalculatePulmonaryHypertensionScore(bool hasPulmonaryHypertension, double paSystolic)
    {
        if (!hasPulmonaryHypertension)
            return 0;

        if (paSystolic is > 30 and <= 55)
            return 0.1788899;

        if (paSystolic > 55)
            return 0.3491475;
        
        throw new ArgumentException(_localizer["InvalidValue4Parameter"], nameof(hasPulmonaryHypertension));
    }

    /// <summary>
    /// Urgency is not nullable, so the default arm throws only for undefined enum values.
    /// </summary>
    private static double CalculateUrgencyScore(Urgency urgency)
        => urgency switch
        {
            Urgency.Elective => 0,
            Urgency.Urgent => 0.3174673,
            Urgency.Emergency => 0.7039121,
            Urgency.Salvage => 1.362947,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"],nameof(urgency))
        };
    
    private static double CalculateWeightOfInterventionScore(WeightOfIntervention weightOfIntervention)
        => weightOfIntervention switch
        {
            WeightOfIntervention.IsolatedCabg => 0,
            WeightOfIntervention.SingleNonCabg => 0.0062118,
            WeightOfIntervention.TwoProcedures => 0.5521478,
            WeightOfIntervention.ThreeProcedures => 0.9724533,
            _ => throw new ArgumentException(_localizer["InvalidValue4Parameter"],nameof(weightOfIntervention))
        };

    private static double CalculateSurgeryOnThoracicAortaScore(bool hasSurgeryOnThoracicAorta)
        => hasSurgeryOnThoracicAorta ? 0.6527205 : 0;

    /// <summary>
    /// Each helper may throw on an out-of-range value, so the order of additions decides which
    /// factor's error surfaces first.
    /// </summary>
    private static double CalculateEuroScore(EuroInputDto data)
    {
        var result = CalculateAgeScore(data.Age);

        result += CalculateGenderScore(data.Gender);

        result += CalculateRenalImpairmentScore(data);

        result += CalculateExtracardiacArteriopathyScore(data.HasExtracardiacArteriopathy);

        result += CalculatePoorMobilityScore(data.HasPoorMobility);

        result += CalculatePreviousCardiacSurgeryScore(data.HasPreviousCardiacSurgery);

        result += CalculateHasChronicLungDiseaseScore(data.HasChronicLungDisease);

        result += CalculateHasActiveEndocarditisScore(data.HasActiveEndocarditis);

        result += CalculateHasCriticalPreoperativeStateScore(data.HasCriticalPreoperativeState);

        result += CalculateHasDiabetesOnInsulinScore(data.HasDiabetesOnInsulin);

        result += CalculateNyhaScore(data.Nyha);

        result += CalculateHasCcsClass4AnginaScore(data.HasCcsClass4Angina);

        result += CalculateLvFunctionScore(data.Lvef);

        result += CalculateHasRecentMiScore(data.HasRecentMi);

        result += CalculatePulmonaryHypertensionScore(data.HasPulmonaryHypertension, data.PaSystolic);

        result += CalculateUrgencyScore(data.Urgency);

        result += CalculateWeightOfInterventionScore(data.WeightOfIntervention);

        result += CalculateSurgeryOnThoracicAortaScore(data.HasSurgeryOnThoracicAorta);

        // The intercept is subtracted once, after all factors are added. A factor sum of exactly
        // 5.324537 gives x = 0, a probability of 0.5, and a result of 50.00.
        result -= 5.324537;
        
        result  = Math.Exp(result) / (1 + Math.Exp(result));
        
        result *= 100;
        
        return Math.Round(result,2);
    }

    /// <summary>
    /// Collects every failing check instead of stopping at the first one. Each check keeps a later
    /// helper from throwing or from dividing by a non-positive creatinine. Some messages come from
    /// the localizer and others are fixed English text.
    /// </summary>
    private static List<string> Validate(EuroInputDto data)
    {
        var result = new List<string>();

        if (data.Age <= 0) 
            result.Add(_localizer["AgeIsInvalid"]);
    
        if(!data.Gender.HasValue) 
            result.Add(_localizer["GenderCannotBeEmpty"]);
        
        if(!data.Nyha.HasValue) 
            result.Add("Nyha cannot be null");

        if(data.Lvef <= 0) 
            result.Add("Lv Function invalid");

        if(!data.HasDialises && data.PlasmaCreatinine <= 0)
            result.Add(_localizer["SerumCreatinineIsInvalid"]);

        if(data.HasPulmonaryHypertension && data.PaSystolic <= 30)
            result.Add("Pa systolic should be bigger than 30 or entered when patient has pulmonary hypertension");
        
        return result;
    }
}
