/*
 * Pairs one user id with one permission id.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class UserPermissionReq : RaldezaDto
    {
        public int UserId { get; set; }
        public int PermissionId { get; set; }
    }
}
