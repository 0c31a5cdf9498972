/*
 * One dated SAPS result with an integer score, plus an extended score and expected mortality rate
 * as doubles.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    public class UssSapsDto: RaldezaDto
    {
         public DateTime Date { get; set; }
         public int Score { get; set; }
         public double ExtendedSapsScore { get; set; }
         public double ExpectedMortalityRate { get; set; }
    }
}
