/*
 * Orderable service with a code, a separate CodeSearch field, a group name, an optional level and
 * an optional decimal cost.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class ServiceDto : RaldezaDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string CodeSearch { get; set; }
        public string GroupName { get; set; }
        public int? Level { get; set; }
        public decimal? Cost { get; set; }
    }
}
