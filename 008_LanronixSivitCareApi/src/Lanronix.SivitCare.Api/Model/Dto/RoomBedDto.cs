/*
 * One bed in a department room, with room and bed numbers, bed code, room status and care flags.
 * Palliative is a bool, while IcType, Pandemic, Step and Isolation are nullable ints that may be
 * left unset.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class RoomBedDto : RaldezaDto
    {
        public string Department { get; set; }
        public int DepartmentId { get; set; }
        public int? IcType { get; set; }
        public bool Palliative { get; set; }
        public int BedId { get; set; }
        public string RoomNo { get; set; }
        public string BedNo { get; set; }
        public RoomStatus? RoomStatus { get; set; }
        public int? Pandemic { get; set; }
        public int? Step { get; set; }
        public int? Isolation { get; set; }
        public string BedCode { get; set; }
    }
}
