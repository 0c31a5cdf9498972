/*
 * Doctor summary with full name and title. UserId is nullable, so a doctor can exist without a
 * linked user.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class PhysicianDto : RaldezaDto
    {
        public int Id { get; set; }
        public string FullName { get; set; }
        public string Title { get; set; }
        public string CitizenId { get; set; }
        public int? UserId { get; set; }
    }
}
