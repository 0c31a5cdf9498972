/*
 * Patient allergy entry. Id and PatientId are required ints while Date is nullable, so an entry
 * may have no recorded date.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class AllergiesRes: RaldezaDto
    {
        public int Id { get; set; }
        public DateTime? Date { get; set; }
        public string ProductName { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int PatientId { get; set; }
    }
}
