/*
 * One transaction line of a signage plan, linked by ParentId. Its type is a TabelaIslemTuru value.
 */
using System;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Utils;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class SignageTransactionsDto
{
    public int Id { get; set; }
    public int ParentId { get; set; }
    /// <summary>
    /// Nullable, so a line may lack a type. TypeOfTransactionName is a separate stored text and is
    /// not derived from this value.
    /// </summary>
    public TabelaIslemTuru? TypeOfTransaction { get; set; }
    public string TypeOfTransactionName { get; set; }
    public int? Value { get; set; }
    public string ValueExplanation { get; set; }
    public string Explanation { get; set; }
    public int? TransacterId { get; set; }
    public string TransacterName { get; set; }
    public DateTime? TransactionDate { get; set; }
}
