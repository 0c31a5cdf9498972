/*
 * Names an order, a date and the user id in ProcessedBy; it has no base class, and all three
 * fields are non-nullable.
 */
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class NursingHbysPlaningCloneReq
    {
        public int OrderId { get; set; }
        public DateTime Date { get; set; }
        public int ProcessedBy { get; set; }
    }
}
