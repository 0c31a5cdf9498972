/*
 * One cell of a vital sheet: a vital's code, name and value at a given time. GroupId is typed as
 * VitalType and sits beside a group name, a display ShowType and an optional history link.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class VitalSheetDto : RaldezaDto
    {
        public int VitalId { get; set; }
        public VitalDefType? VitalCode { get; set; }
        public string VitalName { get; set; }
        /// <summary>
        /// VitalValue is a string, so it can hold values that are not numbers.
        /// </summary>
        public string VitalValue { get; set; }
        public ShowType? ShowType { get; set; }
        public VitalType? GroupId { get; set; }
        public string GroupName { get; set; }
        public DateTime Time { get; set; }
        public int? VitalHistoryId { get; set; }
        public string Description { get; set; }
    }
}
