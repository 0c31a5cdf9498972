/*
 * Maps HTTP verbs on property delivery records to IPropertyDeliverySvc calls and passes each
 * service result through the inherited RaldezaStatus helper. Every action is tagged by
 * AuthorizePerm with the "propertydelivery" key. Besides the usual create, read, update and
 * delete, a separate Return action calls ReturnAsync under Edit permission.
 */
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Middleware.Permission.Enums;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Controllers
{
    public class PropertyDeliveryController : HbysAuthorizedController
    {
        private readonly IPropertyDeliverySvc _propertyDeliverySvc;
        public PropertyDeliveryController(IPropertyDeliverySvc propertyDeliverySvc)
        {
            _propertyDeliverySvc = propertyDeliverySvc;
        }

        /// <summary>
        /// The path value here is a pre-registration id, not a record id: this action looks records
        /// up by registration, while Edit and Delete address a record by its own id.
        /// </summary>
        [HttpGet("{preRegisterId:int}")]
        [AuthorizePerm("propertydelivery", CrudType.View)]
        public async Task<ActionResult<PropertyDeliveryRes>> Get([FromRoute] int preRegisterId)
        {
            var result = await _propertyDeliverySvc.GetAsync(preRegisterId);
            return RaldezaStatus<PropertyDeliveryRes>(result);
        }

        [HttpPost]
        [AuthorizePerm("propertydelivery", CrudType.Create)]
        public async Task<ActionResult<PropertyDeliveryRes>> Create([FromBody] PropertyDeliveryReq dto)
        {
            var result = await _propertyDeliverySvc.AddAsync(dto);

            return  RaldezaStatus<PropertyDeliveryRes>(result);
        }

        /// <summary>
        /// The id of the record to change is taken from the route and passed to UpdateAsync next to
        /// the body DTO.
        /// </summary>
        [HttpPut("{id:int}")]
        [AuthorizePerm("propertydelivery", CrudType.Edit)]
        public async Task<ActionResult<PropertyDeliveryRes>> Edit([FromRoute] int id, [FromBody] PropertyDeliveryReq dto)
        {
            var result = await _propertyDeliverySvc.UpdateAsync(id, dto);
            return RaldezaStatus<PropertyDeliveryRes>(result);
        }

        [HttpDelete("{id:int}")]
        [AuthorizePerm("propertydelivery", CrudType.Delete)]
        public async Task<ActionResult> Delete([FromRoute] int id)
        {
           // Deletion declares a plain ActionResult, so the non-generic RaldezaStatus overload is
           // used.
           var result = await _propertyDeliverySvc.RemoveAsync(id);
            return RaldezaStatus(result);
        }

        /// <summary>
        /// The literal "return" segment cannot clash with the {id:int} routes, because those match
        /// only numeric segments and use other verbs.
        /// </summary>
        [HttpPost("return")]
        [AuthorizePerm("propertydelivery", CrudType.Edit)]
        public async Task<ActionResult<PropertyDeliveryRes>> Return([FromBody] PropertyDeliveryReturnReq dto)
        {
            var result = await _propertyDeliverySvc.ReturnAsync(dto);
            return RaldezaStatus<PropertyDeliveryRes>(result);
        }
    }
}
