/*
 * Adds treatments to one signage in a single request, grouping drug, transaction and service lines
 * whose item types are defined in the same Entry namespace.
 */
using LanroNix.Model.Dto.Abstractions;
using System.Collections.Generic;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class SignageTreatmentAddRequest : RaldezaDto
    {
        /// <summary>
        /// All three lists start empty, so callers can send any subset.
        /// </summary>
        public SignageTreatmentAddRequest()
        {
            SignageDrugsRequest = new List<SignageDrugsRequest>();
            SignageTransactionsRequest = new List<SignageTransactionsRequest>();
            SignageServicesRequest = new List<SignageServicesRequest>();
        }
        public int SignageId { get; set; }

        public List<SignageDrugsRequest> SignageDrugsRequest { get; set; }
        public List<SignageTransactionsRequest> SignageTransactionsRequest { get; set; }
        public List<SignageServicesRequest> SignageServicesRequest { get; set; }
    }
}
