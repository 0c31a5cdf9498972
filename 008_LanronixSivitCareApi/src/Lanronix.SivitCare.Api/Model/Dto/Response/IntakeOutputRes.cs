/*
 * Fluid totals as whole ints: Intake, Output, Enteral and Balance. Each value is carried as given
 * and not derived here.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class IntakeOutputRes : RaldezaDto
    {
        public int Intake { get; set; }
        public int Output { get; set; }
        public int Enteral { get; set; }
        public int Balance { get; set; }
    }
}
