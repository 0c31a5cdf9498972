/*
 * Request carrying a visit and the date for a new signboard.
 */
using System;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class AddSignboardEntry
    {
        public DateTime Date { get; set; }
        public int VisitId { get; set; }
    }
}
