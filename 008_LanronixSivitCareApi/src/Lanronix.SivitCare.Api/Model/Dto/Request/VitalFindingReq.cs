/*
 * Weight and height for one registration, both nullable floats, so either may be omitted.
 */
namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalFindingReq
    {
        public int PreRegisterId { get; set; }
        public float? Weight { get; set; }
        public float? Height { get; set; }
    }
}
