/*
 * Glasgow coma scale entry keyed by protocol and pre-registration. Eyes, Motor and Verbal scores
 * and the Glasgow total are all nullable.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class GlasgowComaScaleRes : RaldezaDto
    {
        public int Id { get; set; }
        public int ProtocolNo { get; set; }
        public int PreRegisterId { get; set; }
        public DateTime? Date { get; set; }
        public int? Eyes { get; set; }
        public int? Motor { get; set; }
        public int? Verbal { get; set; }
        /// <summary>
        /// Glasgow is its own stored field and is not computed from the three parts here.
        /// </summary>
        public int? Glasgow { get; set; }
    }
}
