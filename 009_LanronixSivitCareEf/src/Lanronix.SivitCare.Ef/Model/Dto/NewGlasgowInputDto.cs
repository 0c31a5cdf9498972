/*
 * Extends GlasgowInputDto with two boolean inputs that are false when not supplied.
 */
using System.ComponentModel.DataAnnotations;
using Lanronix.Clinical.Utils.Dto;

namespace Lanronix.SivitCare.Ef.Model.Dto
{
    public class NewGlasgowInputDto : GlasgowInputDto
    {
        public bool isThereSedation { get; set; }
        public bool wasRatedBraindeath { get; set; }
    }
}
