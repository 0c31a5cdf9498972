/*
 * Duplication result carrying the id of the newly created signage.
 */
using LanroNix.Inpatient.Api.Model.Dto.Response.Base;

namespace LanroNix.Inpatient.Api.Model.Dto.Response
{
    public class SignboardDuplicateResponse : InpatientBaseResponse
    {
        public int NewSignageId { get; set; }
    }
}
