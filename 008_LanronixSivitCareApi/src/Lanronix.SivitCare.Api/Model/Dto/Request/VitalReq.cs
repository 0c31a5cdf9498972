/*
 * Vital definition fields: name, optional type, unit, order, code and LOINC code, display type,
 * and overview and sheet flags.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class VitalReq : RaldezaDto
    {
        public string Name { get; set; }
        public VitalType? VitalType { get; set; }
        public string Unit { get; set; }
        public int? Order { get; set; }
        /// <summary>
        /// Overview and SheetForm are plain bools and read as false when omitted.
        /// </summary>
        public bool Overview { get; set; }
        public VitalDefType? Code { get; set; }
        public string LoincCode { get; set; }
        public ShowType? ShowType { get; set; }
        public bool SheetForm { get; set; }
    }
}
