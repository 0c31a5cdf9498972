/*
 * Adds the five integer ratings in the input into one score without weighting or range checks;
 * only a null input is rejected.
 */
using System;
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.Clinical.Utils;
    
public static class NortonCalculator
{
    public static NortonResultDto Calculate(NortonInputDto data)
    {
        if (data == null) 
        {
            throw new ArgumentNullException(nameof(data));
        }
        
        var result = new NortonResultDto();
        
        result.Score = CalcNortonScore(data);
        
        return result;
    }

    private static int CalcNortonScore(NortonInputDto data)
    {
        return data.Activity + data.Mobility + data.Physical + data.Inkontinans + data.Mental;
    }
}
