/*
 * Pain assessment for a pre-registration at a date: areas, properties and applied measures as enum
 * lists, frequency, scale type, score, description and a nested NipsDto.
 */
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums.Pain;
using LanroNix.Model.Dto.Abstractions;
using System;
using System.Collections.Generic;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PainScaleReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Each List property stays null, not empty, when omitted.
        /// </summary>
        public List<PainArea> PainArea { get; set; }
        public List<PainProperties> PainProperties { get; set; }
        public PainFrequency? PainFrequency { get; set; }
        public string InfluencingFactors { get; set; }
        /// <summary>
        /// PainScale and Score are both nullable, and nothing here requires them to be sent
        /// together.
        /// </summary>
        public PainScaleType? PainScale { get; set; }
        public int? Score { get; set; }
        public List<PainApply> PainApply { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nested object that is null when omitted.
        /// </summary>
        public NipsDto NipsDto { get; set; }
    }
}
