/*
 * Request to duplicate a visit's order, optionally dated, with type, finalize flag and extra
 * lists.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;
using System;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class OrderDuplicateEntry
    {
        public int VisitId { get; set; }
        public int OrderId { get; set; }
        public DateTime? Date { get; set; }
        public OrderDuplicateType OrderDuplicateType { get; set; }
        public bool OrderFinalize { get; set; }
        /// <summary>
        /// Neither list is initialised here, so either may be null.
        /// </summary>
        public List<InCaseOfNeed> InCaseOfNeeds { get; set; }
        public List<AntibioticTreatment> AntibioticTreatments { get; set; }
    }
}
