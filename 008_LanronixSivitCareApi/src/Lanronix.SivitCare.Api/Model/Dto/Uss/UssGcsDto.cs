/*
 * Three component ints, Eye, Motor and Verbal. No total is computed here.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    public class UssGcsDto : RaldezaDto
    {
        public int Eye { get; set; }
        public int Motor { get; set; }
        public int Verbal { get; set; }
    }
}
