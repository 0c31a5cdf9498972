/*
 * Shared base for order template DTOs: id, transaction date, definition, explanation, doctor and
 * transacter ids, and display type. It is abstract, so only its subclasses are created.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto;

public abstract class OrderTemplateBaseDto: RaldezaDto
{
    public decimal Id { get; set; }
    public DateTime? TransactionDate { get; set; }
    public string Definition { get; set; }
    public string Explanation { get; set; }
    public int? DoctorId { get; set; }
    public int? TransacterId { get; set; }
    public GosterimSekli? ImpressionsType { get; set; }
}
