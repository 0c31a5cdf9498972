using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using LanroNix.Utils;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    /// <summary>
    /// Routes include the method name through [action], so renaming a method changes its URL.
    /// GetAll, GetFoodNamesByFoodCategoryId and Delete have no [FromRoute] on their ids. They still
    /// bind from the route because the parameter names match the template. If a parameter were
    /// renamed away from the template name, it would find no value and silently stay 0. Add, Update
    /// and Delete declare StatusDto&lt;FoodAllergyRes&gt;, while the reads declare the bare item
    /// types. Whatever RaldezaStatus returns must stay convertible to each declared type.
    /// Categories and food names share FoodAllergyItemRes as their element type.
    /// </summary>
    public class FoodAllergyController : HbysAuthorizedController
    {
        private readonly IFoodAllergySvc _foodAllergySvc;

        /// <summary>
        /// The controller keeps only this service. Every action forwards to it and wraps the
        /// outcome with RaldezaStatus, so validation and not-found handling happen in
        /// IFoodAllergySvc.
        /// </summary>
        public FoodAllergyController(IFoodAllergySvc foodAllergySvc)
        {
            _foodAllergySvc = foodAllergySvc;
        }

        /// <summary>
        ///     <b>Besin Alerjisini</b> Çeker.<br />
        /// </summary>
        /// <response code="200">Başarılı.</response>
        /// <response code="204">Success, but returns a empty record.</response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access.</response>
        /// <response code="404">No records found!.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpGet("[action]/{preRegisterId:int}")]
        public async Task<ActionResult<IEnumerable<FoodAllergyRes>>> GetAll(int preRegisterId) =>
            RaldezaStatus(await _foodAllergySvc.GetAllByPreRegisterId(preRegisterId));


        /// <summary>
        ///     <b>Besin Kategorisini</b> Çeker.<br />
        /// </summary>
        /// <response code="200">Başarılı.</response>
        /// <response code="204">Success, but returns a empty record.</response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access.</response>
        /// <response code="404">No records found!.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpGet("[action]")]
        public async Task<ActionResult<IEnumerable<FoodAllergyItemRes>>> GetFoodCategories() =>
            RaldezaStatus(await _foodAllergySvc.GetFoodCategories());


        /// <summary>
        ///     <b>Besin ögesini</b> Çeker.<br />
        /// </summary>
        /// <response code="200">Başarılı.</response>
        /// <response code="204">Success, but returns a empty record.</response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access.</response>
        /// <response code="404">No records found!.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpGet("[action]/{foodCategoryId:int}")]
        public async Task<ActionResult<IEnumerable<FoodAllergyItemRes>>> GetFoodNamesByFoodCategoryId(int foodCategoryId) =>
            RaldezaStatus(await _foodAllergySvc.GetFoodNamesByFoodCategoryId(foodCategoryId));


        /// <summary>
        ///     <b>Besin Alerjisi</b> Ekler.<br />
        /// </summary>
        /// <response code="200">Başarılı.</response>
        /// <response code="204">Success, but returns a empty record.</response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access.</response>
        /// <response code="404">No records found!.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpPost("[action]")]
        public async Task<ActionResult<StatusDto<FoodAllergyRes>>> Add([FromBody] FoodAllergyReq request) =>
            RaldezaStatus(await _foodAllergySvc.AddAsync(request));
        

        /// <summary>
        /// <b>HER ZAMAN</b> tüm <b>Besin Alerjisi</b> listesini ve <b>TAMAMINI</b> göndermek gerekir.
        /// </summary>
        /// <param name="id">ID is required.</param>
        /// <response code="200">Successfully updated</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpPut("[action]/{id:int}")]
        public async Task<ActionResult<StatusDto<FoodAllergyRes>>> Update([FromRoute] int id, [FromBody] FoodAllergyReq request) =>
            RaldezaStatus(await _foodAllergySvc.UpdateAsync(id, request));


        /// <summary>
        ///     <b>Besin alerjisi</b> siler.<br />
        /// </summary>
        /// <response code="200">Başarılı.</response>
        /// <response code="204">Success, but returns a empty record.</response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access.</response>
        /// <response code="404">No records found!.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpDelete("[action]/{id:int}")]
        public async Task<ActionResult<StatusDto<FoodAllergyRes>>> Delete(int id) => RaldezaStatus(await _foodAllergySvc.RemoveAsync(id));
    }
}
