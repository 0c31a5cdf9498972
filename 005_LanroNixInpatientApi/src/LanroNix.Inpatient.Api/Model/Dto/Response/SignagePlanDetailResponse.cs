/*
 * Groups the drugs, transactions and services that make up one signage plan's detail.
 */
using System.Collections.Generic;
using LanroNix.Model.Dto.Abstractions;

namespace LanroNix.Inpatient.Api.Model.Dto.Response;

public class SignagePlanDetailResponse : RaldezaDto
{
    public SignagePlanDetailResponse()
    {
        // All three lists start empty, so a plan with no items of a kind serialises an empty list,
        // not null.
        SignageDrugs = new List<SignageDrugsDto>();
        SignageTransactions = new List<SignageTransactionsDto>();
        SignageServices = new List<SignageServicesDto>();
    }
   
    public List<SignageDrugsDto> SignageDrugs { get; set; }
    public List<SignageTransactionsDto> SignageTransactions { get; set; }
    public List<SignageServicesDto> SignageServices { get; set; }
}
