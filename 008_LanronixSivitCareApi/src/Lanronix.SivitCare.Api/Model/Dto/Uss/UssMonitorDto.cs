/*
 * One monitor reading with every field required. It holds central venous pressure, two decimal
 * pairs Ibps/Ibpd and Abps/Abpd, integer Spo2 and Hr, and a decimal Temp.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    public class UssMonitorDto
    {
        public int CentralVenousPressure { get; set; }
        public decimal Ibps { get; set; }
        public decimal Ibpd { get; set; }
        public int Spo2 { get; set; }
        public int Hr { get; set; }
        public decimal Abps { get; set; }
        public decimal Abpd { get; set; }
        public decimal Temp { get; set; }
    }
}
