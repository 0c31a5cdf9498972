/*
 * Moves one order application detail to a new scheduled date and time.
 */
using System;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class UpdateOrderApplicationDateTimeEntry
    {
        public int OrderApplyDetailId { get; set; }
        public DateTime ScheduleDateTime { get; set; }
    }
}
