/*
 * Protocol number with a non-nullable Date and an optional Date2. VitalParameterReq extends it.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalParameterFavoriteReq
    {
        public int ProtocolNo { get; set; }
        public DateTime Date { get; set; }
        public DateTime? Date2 { get; set; }
    }
}
