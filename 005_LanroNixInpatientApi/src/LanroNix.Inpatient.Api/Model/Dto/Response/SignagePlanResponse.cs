/*
 * Header of one signage plan: who recorded it and when, whether it is approved, and any
 * cancellation.
 */
using System;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Response;

public class SignagePlanResponse : RaldezaDto
{
    public decimal Id { get; set; }
    public DateTime? Date { get; set; }
    public decimal? VisitId { get; set; }
    public decimal? TransacterId { get; set; }
    public string Transacter { get; set; }
    public DateTime? TransactionDate { get; set; }
    public DateTime? ApproveDate { get; set; }
    /// <summary>
    /// Unlike the date fields, Approval is not nullable, so an unset value reads as false.
    /// </summary>
    public bool Approval { get; set; }
    public DateTime? CancelDate { get; set; }
    public string CancelExplanation { get; set; }
}
