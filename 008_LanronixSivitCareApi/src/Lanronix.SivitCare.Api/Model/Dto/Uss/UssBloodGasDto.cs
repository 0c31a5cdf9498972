/*
 * Holds six blood gas measurements as settable decimal properties, which default to zero and are
 * not validated.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    public class UssBloodGasDto
    {
        public decimal Ph { get; set; }
        public decimal PaO2 { get; set; }
        public decimal PaCo2 { get; set; }
        public decimal Hco3 { get; set; }
        public decimal Lactate { get; set; }
        public decimal Glucose { get; set; }
    }
}
