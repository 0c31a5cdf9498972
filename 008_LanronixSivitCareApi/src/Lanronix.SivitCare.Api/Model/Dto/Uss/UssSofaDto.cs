/*
 * Dated SOFA score whose expected mortality is kept as a string.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    public class UssSofaDto
    {
        public DateTime Date { get; set; }
        public int Score { get; set; }
        public string ExpectedMortality { get; set; }
    }
}
