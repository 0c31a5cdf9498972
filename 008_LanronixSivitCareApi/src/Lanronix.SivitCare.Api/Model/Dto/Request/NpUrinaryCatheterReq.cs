/*
 * Urinary catheter checklist for a pre-registration at a date, with bool? items and an optional
 * SecondPerson id.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NpUrinaryCatheterReq : RaldezaDto
    {
        public DateTime Date { get; set; }
        public int PreRegisterId { get; set; }
        public bool? IsCatheterNecessary { get; set; }
        public bool? CatheterAlternative { get; set; }
        public bool? HandHygieneBeforeCatheter { get; set; }
        public bool? IsAsepticTechnique { get; set; }
        /// <summary>
        /// SecondPerson below is a separate int?, so nothing here ties it to this flag; either one
        /// may be sent without the other.
        /// </summary>
        public bool? TwoHealthEmployee { get; set; }
        public int? SecondPerson { get; set; }
        public bool? HandHygieneAfterCatheter { get; set; }
        public bool? CatheterArrivedInserted { get; set; }

    }
}
