/*
 * Skin findings for a protocol number: a list of skin types, a description, an optional date and
 * an optional PressureSores value.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class SkinDiagnosisReq : RaldezaDto
    {
        public int? PressureSores { get; set; }
        public DateTime? Date { get; set; }
        public int ProtocolNo { get; set; }
        /// <summary>
        /// A list, so several skin types can be sent at once.
        /// </summary>
        public List<SkinType> Value { get; set; }
        public string ValueDescription { get; set; }
    }
}
