/*
 * Declares the same protocol number and dates as VitalParameterFavoriteReq plus a parameter id,
 * without inheriting from it.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalParametersDetailReq
    {
        public int ParameterId { get; set; }
        public int ProtocolNo { get; set; }
        public DateTime Date { get; set; }
        public DateTime? Date2 { get; set; }
    }
}
