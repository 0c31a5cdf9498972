/*
 * Patient as shown on a room-bed view: id, name and surname.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class RoomBedPatientDto : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
    }
}
