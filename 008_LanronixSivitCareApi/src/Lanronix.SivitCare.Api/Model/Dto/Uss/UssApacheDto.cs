/*
 * One dated APACHE score with ExpectedMortality and FExpectedMortality, both as doubles.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Uss
{
    public class UssApacheDto
    {
        public DateTime Date { get; set; }
        public int Score { get; set; }
        public double ExpectedMortality { get; set; }
        public double FExpectedMortality { get; set; }
    }
}
