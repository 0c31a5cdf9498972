/*
 * User account with a login name and full name, optionally linked to personnel and doctor records
 * by nullable ids.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class UserDto : RaldezaDto
    {
        public int Id { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
        public int? PersonnelId { get; set; }
        public string CitizenId { get; set; }
        public int? DoctorId { get; set; }
    }
}
