/*
 * Counts how many of three boolean flags on the input are set and returns that count, from 0 to 3,
 * as the score of a new result object. Calculate rejects null, then CalcSepsis adds the 0 or 1
 * returned by one helper per flag.
 */
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils;

public static class SepsisCalculator
{
    public static SepsisResultDto Calculate(SepsisInputDto data)
    {
        if (data == null) throw new ArgumentNullException(nameof(data));

        var resultDto = new SepsisResultDto
        {
            SepsisScore =  CalcSepsis(data)
        };

        return resultDto;
    }

    private static int CalcAlteredMentalStatus(bool alteredMentalStatus)
    {
        return alteredMentalStatus switch
        {
            true => 1,
            false => 0
        };
    }

    private static int CalcRespiratoryRate(bool respiratoryRate)
    {
        return respiratoryRate switch
        {
            true => 1,
            false => 0
        };
    }

    private static int CalcSystolicBloodPressure(bool systolicBloodPressure)
    {
        return systolicBloodPressure switch
        {
            true => 1,
            false => 0
        };
    }

    /// <summary>
    /// Example: AlteredMentalStatus and SystolicBloodPressure true with RespiratoryRate false gives
    /// 1 + 0 + 1 = 2.
    /// </summary>
    private static int CalcSepsis(SepsisInputDto data)
    {
        var score = CalcAlteredMentalStatus(data.AlteredMentalStatus);

        score += CalcRespiratoryRate(data.RespiratoryRate);

        score += CalcSystolicBloodPressure(data.SystolicBloodPressure);
        

        return score;
    }
}
