/*
 * Extends the common add, update and remove contract for active-ingredient allergies with two
 * reads: records filtered by pre-registration id and a list of ActiveIngredientItemRes items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IActiveIngredientAllergySvc
    : ICommonSvc<ActiveIngredientAllergyReq, ActiveIngredientAllergyRes>
  {
    Task<StatusDto<IEnumerable<ActiveIngredientAllergyRes>>> GetAllByPreRegisterId(int preRegisterId);
    /// <summary>
    /// Takes no argument, so the list returned cannot depend on a patient or a registration.
    /// </summary>
    Task<StatusDto<IEnumerable<ActiveIngredientItemRes>>> GetActiveIngredients();
  }
}
