/*
 * Minimal personnel record: id, name, surname and citizen id.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class PersonnelDto : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string CitizenId { get; set; }
    }
}
