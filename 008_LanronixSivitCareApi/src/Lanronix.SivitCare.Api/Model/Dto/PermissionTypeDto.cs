/*
 * Lists a permission by id and PermissionKey with a readable description.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class PermissionTypeDto : RaldezaDto
    {
        public int Id { get; set; }
        public string PermissionKey { get; set; }
        public string Description { get; set; }
    }
}
