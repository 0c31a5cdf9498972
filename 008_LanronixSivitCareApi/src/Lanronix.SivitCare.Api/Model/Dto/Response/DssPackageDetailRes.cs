/*
 * One DssPackage detail item for a pre-registration. It holds a condition and its value, the
 * message and explanations to show, a boolean answer, and flags for read-only and mandatory
 * handling.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class DssPackageDetailRes : RaldezaDto
    {
        public int Id { get; set; }
        public DateTime? Date { get; set; }
        public string Message { get; set; }
        public bool Value { get; set; }
        public int PackageCode { get; set; }
        public string Condition { get; set; }
        public string ConditionValue { get; set; }
        public int? RedirectType { get; set; }
        public int Type { get; set; }
        public int PreRegisterId { get; set; }
        public bool ReadOnly { get; set; }
        /// <summary>
        /// PackageDetailId is a required int while MandatoryPackageDetailId is an optional link. A
        /// null link means no mandatory detail is referenced.
        /// </summary>
        public int? MandatoryPackageDetailId { get; set; }
        public int PackageDetailId { get; set; }
        public bool IsMandatory { get; set; }
        public string Explanation { get; set; }
        public string ExplanationDetail { get; set; }
    }
}
