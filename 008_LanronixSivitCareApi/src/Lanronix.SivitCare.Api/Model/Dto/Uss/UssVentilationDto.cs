/*
 * Ventilation period by method code. End is nullable, so a period can have no end.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    public class UssVentilationDto
    {
        public int MethodCode { get; set; }
        public DateTime Start { get; set; }
        public DateTime? End { get; set; }
    }
}
