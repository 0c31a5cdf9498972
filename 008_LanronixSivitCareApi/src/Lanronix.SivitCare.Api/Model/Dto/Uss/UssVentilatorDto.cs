/*
 * One ventilator settings snapshot. Every field is a required int, including the mode code
 * VenModCode.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    public class UssVentilatorDto
    {
        public int Vt { get; set; }
        public int Frequency { get; set; }
        public int Peak { get; set; }
        public int Fio2 { get; set; }
        public int Peep { get; set; }
        public int VenModCode { get; set; }
    }
}
