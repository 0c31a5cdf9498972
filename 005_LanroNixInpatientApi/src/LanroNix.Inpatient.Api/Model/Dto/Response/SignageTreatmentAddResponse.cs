/*
 * Reports the outcome of adding signage treatment items, with one result list per item kind. Each
 * SignageDrugsResponse pairs a submitted drug request with its own base response, so a caller can
 * tell which item failed.
 */
using System.Collections.Generic;
using LanroNix.Model.Dto.Abstractions;
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;
using LanroNix.Inpatient.Api.Model.Dto.Entry;

namespace LanroNix.Inpatient.Api.Model.Dto.Response;
public class SignageTreatmentAddResponse : InpatientBaseResponse
{
    public SignageTreatmentAddResponse()
    {
        // All three lists start empty, so callers can Add results without a null check.
        SignageDrugsResponse = new List<SignageDrugsResponse>();
        SignageTransactionsResponse = new List<SignageTransactionsResponse>();
        SignageServicesResponse = new List<SignageServicesResponse>();
    }

    public List<SignageDrugsResponse> SignageDrugsResponse { get; set; }
    public List<SignageTransactionsResponse> SignageTransactionsResponse { get; set; }
    public List<SignageServicesResponse> SignageServicesResponse { get; set; }
}


/// <summary>
/// Pairs one submitted drug request with the response for that item alone.
/// </summary>
public class SignageDrugsResponse
{
    public SignageDrugsRequest SignageDrugRequest { get; set; }
    public InpatientBaseResponse Response { get; set; }
}
