/*
 * Extends ICommonSvc for food allergy records with a per-pre-register listing and two lookups for
 * food categories and food names.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IFoodAllergySvc: ICommonSvc<FoodAllergyReq,FoodAllergyRes>
{
    Task<StatusDto<IEnumerable<FoodAllergyRes>>> GetAllByPreRegisterId(int preRegisterId);
    Task<StatusDto<IEnumerable<FoodAllergyItemRes>>> GetFoodCategories();
    /// <summary>
    /// Takes a category id, such as one from GetFoodCategories, and lists that category's food
    /// names.
    /// </summary>
    Task<StatusDto<IEnumerable<FoodAllergyItemRes>>> GetFoodNamesByFoodCategoryId(int foodCategoryId);
}
