/*
 * Drug-allergy contract that adds a listing by pre-registration id and a parameterless list of
 * DrugAllergyItemDto entries to the common add, update and remove operations.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IDrugAllergySvc
    : ICommonSvc<DrugAllergyReq, DrugAllergyRes>
  {
    Task<StatusDto<IEnumerable<DrugAllergyRes>>> GetAllByPreRegisterId(int preRegisterId);
    Task<StatusDto<IEnumerable<DrugAllergyItemDto>>> GetDrugs();
  }
}
