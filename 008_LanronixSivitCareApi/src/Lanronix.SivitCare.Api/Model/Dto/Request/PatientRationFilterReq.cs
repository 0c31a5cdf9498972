/*
 * Filters rations by one date and a list of department ids.
 */
using Lanronix.SivitCare.Api.Model.Attribute;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientRationFilterReq: RaldezaDto
    {
        /// <summary>
        /// Date carries both ignore attributes for date validation, and their effect depends on the
        /// validation code that reads them.
        /// </summary>
        [IgnoreMinDateValidation]
        [IgnoreMaxDateValidation]
        public DateTime Date { get; set; }
        public List<int> Departments { get; set; }
    }
}
