/*
 * Identifies the visit, order and optional date for an order-duplication question.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;
using System;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class OrderDuplicateQuestionEntry
    {
        public int VisitId { get; set; }
        public int OrderId { get; set; }
        public DateTime? Date { get; set; }
    }
}
