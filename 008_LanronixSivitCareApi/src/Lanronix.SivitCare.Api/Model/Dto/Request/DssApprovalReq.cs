/*
 * Sets one approval value for a package detail line of a pre-registration; an omitted Value binds
 * as false.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class DssApprovalReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public int PackageDetailId { get; set; }
        public bool Value { get; set; }
    }
}
