/*
 * Status code and free-text explanation for an order's physical application.
 */
namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class OrderPhysicalApplicationRequest
    {
        public int Status { get; set; }
        public string Explanation { get; set; }
    }
}
