using System.Collections.Generic;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using LanroNix.Utils;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    /// <summary>
    /// Versions 1.0 and 2.0 of the fall risk scale share one controller. Each record route appears
    /// twice, once per ApiVersion, and the requested API version picks the method. For example, GET
    /// all/5 at 1.0 runs GetAll on the first service, and the same request at 2.0 runs GetAll2 on
    /// the second. Each 1.0 action must stay paired with the version 1 service and each 2.0 action
    /// with the version 2 service. Because route and verb are identical across a pair, removing the
    /// ApiVersion attribute from either method leaves two candidates for one request. A route
    /// declared under one version only is not reachable from the other. The risk factor routes
    /// (factor, factor/{scaleId} and factor/{scaleId}/{factorId}) exist in 1.0 only. For
    /// latest/{protocolNo}, the two versions declare different result types: FallRiskFactorDto at
    /// 1.0 and FallRiskScale2Res at 2.0.
    /// </summary>
    public class FallRiskScaleController : HbysAuthorizedController
    {
        /// <summary>
        /// Backs every ApiVersion 2.0 action in this class and nothing else.
        /// </summary>
        private readonly IFallRiskScale2Svc _fallRiskScale2Svc;
        /// <summary>
        /// Backs every ApiVersion 1.0 action, including the risk factor endpoints. The bare
        /// "factor" route sends -1 to GetRiskFactorsAsync. Since the int constraint accepts
        /// negative numbers, factor/-1 makes exactly the same call. scaleId is declared int?, but
        /// the {scaleId:int} constraint requires a value, so it never arrives null through this
        /// route. Creating a factor reads ScaleId and FactorId from the request body, whereas
        /// deleting one reads both from the route.
        /// </summary>
        private readonly IFallRiskScaleSvc _fallRiskScaleSvc;

        /// <summary>
        /// The parameters list the version 1 service first, while the fields are assigned in the
        /// other order. Constructor injection resolves each parameter by its type, so neither order
        /// affects which service lands in which field.
        /// </summary>
        public FallRiskScaleController(IFallRiskScaleSvc fallRiskScaleSvc, IFallRiskScale2Svc fallRiskScale2Svc)
        {
            _fallRiskScale2Svc = fallRiskScale2Svc;
            _fallRiskScaleSvc = fallRiskScaleSvc;
        }

        #region Base Methods

        /// <summary>
        ///     Get all records. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <param name="protocolNo">Protocol number is required.</param>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("1.0")]
        [HttpGet("all/{protocolNo:int}")]
        public async Task<ActionResult<IEnumerable<FallRiskScaleDto>>> GetAll([FromRoute] int protocolNo) =>
            RaldezaStatus(await _fallRiskScaleSvc.GetAllAsync(protocolNo));

        /// <summary>
        ///     Get all records. <br />
        ///     Version 2.0 <br />
        /// </summary>
        /// <param name="protocolNo">Protocol number is required.</param>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("2.0")]
        [HttpGet("all/{protocolNo:int}")]
        public async Task<ActionResult<IEnumerable<FallRiskScale2Res>>> GetAll2([FromRoute] int protocolNo) =>
            RaldezaStatus(await _fallRiskScale2Svc.GetAllAsync(protocolNo));


        /// <summary>
        ///     Get a single record. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <param name="id">ID is required.</param>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("1.0")]
        [HttpGet("{id:int}")]
        public async Task<ActionResult<FallRiskScaleDto>> Get([FromRoute] int id) =>
            RaldezaStatus(await _fallRiskScaleSvc.GetByIdAsync(id));

        /// <summary>
        ///     Get a single record. <br />
        ///     Version 2.0 <br />
        /// </summary>
        /// <param name="id">ID is required.</param>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("2.0")]
        [HttpGet("{id:int}")]
        public async Task<ActionResult<FallRiskScale2Res>> Get2([FromRoute] int id) =>
            RaldezaStatus(await _fallRiskScale2Svc.GetByIdAsync(id));


        /// <summary>
        ///     Create a new record. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <remarks>
        ///     For 'Scaletype' value, /api/base//getlist/basic-definition/ff0196a0-3160-432f-ad46-0e2ebe191ff9 is required.
        /// </remarks>
        /// <param name="dto"></param>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>

        [ApiVersion("1.0")]
        [HttpPost]
        public async Task<ActionResult<FallRiskScaleDto>> Create([FromBody] FallRiskScaleReq dto) =>
            RaldezaStatus(await _fallRiskScaleSvc.AddAsync(dto));

        /// <summary>
        ///     Create a new record. <br />
        ///     Version 2.0 <br />
        /// </summary>
        /// <remarks>
        ///     For 'Scaletype' value, /api/base//getlist/basic-definition/ff0196a0-3160-432f-ad46-0e2ebe191ff9 is required.
        /// </remarks>
        /// <param name="dto"></param>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("2.0")]
        [HttpPost]
        public async Task<ActionResult<FallRiskScale2Res>> Create2([FromBody] FallRiskScale2Req dto) =>
            RaldezaStatus(await _fallRiskScale2Svc.AddAsync(dto));


        /// <summary>
        ///     Update a record. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <remarks>
        ///     For 'Scaletype' value, /api/base//getlist/basic-definition/ff0196a0-3160-432f-ad46-0e2ebe191ff9 is required.
        /// </remarks>
        /// <param name="id">ID is required.</param>
        /// <param name="dto"></param>
        /// <returns></returns>
        /// <response code="200">Success, returns record.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("1.0")]
        [HttpPut("{id:int}")]
        public async Task<ActionResult<FallRiskScaleDto>> Edit([FromRoute] int id, [FromBody] FallRiskScaleReq dto) =>
            RaldezaStatus(await _fallRiskScaleSvc.UpdateAsync(id, dto));

        /// <summary>
        ///     Update a record. <br />
        ///     Version 2.0 <br />
        /// </summary>
        /// <remarks>
        ///     For 'Scaletype' value, /api/base//getlist/basic-definition/ff0196a0-3160-432f-ad46-0e2ebe191ff9 is required.
        /// </remarks>
        /// <param name="id">ID is required.</param>
        /// <param name="dto"></param>
        /// <returns></returns>
        /// <response code="200">Success, returns record.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("2.0")]
        [HttpPut("{id:int}")]
        public async Task<ActionResult<FallRiskScale2Res>> Edit2([FromRoute] int id, [FromBody] FallRiskScale2Req dto) =>
            RaldezaStatus(await _fallRiskScale2Svc.UpdateAsync(id, dto));


        /// <summary>
        ///     Remove a record. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <param name="id">ID is required.</param>
        /// <returns></returns>
        /// <response code="200">Successfully</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not delete data.</response>
        [ApiVersion("1.0")]
        [HttpDelete("{id:int}")]
        public async Task<ActionResult> Delete([FromRoute] int id) => RaldezaStatus(await _fallRiskScaleSvc.RemoveAsync(id));

        /// <summary>
        ///     Remove a record. <br />
        ///     Version 2.0 <br />
        /// </summary>
        /// <param name="id">ID is required.</param>
        /// <returns></returns>
        /// <response code="200">Successfully</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not delete data.</response>
        [ApiVersion("2.0")]
        [HttpDelete("{id:int}")]
        public async Task<ActionResult> Delete2([FromRoute] int id) => RaldezaStatus(await _fallRiskScale2Svc.RemoveAsync(id));

        /// <summary>
        ///     Get all risk factors. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("1.0")]
        [HttpGet("factor")]
        public async Task<ActionResult<IEnumerable<FallRiskFactorDto>>> GetRiskFactors() =>
            RaldezaStatus(await _fallRiskScaleSvc.GetRiskFactorsAsync(-1));

        /// <summary>
        ///     Get all risk factors. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <param name="scaleId">Scale ID is required.</param>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("1.0")]
        [HttpGet("factor/{scaleId:int}")]
        public async Task<ActionResult<IEnumerable<FallRiskFactorDto>>> GetRiskFactors([FromRoute] int? scaleId) =>
            RaldezaStatus(await _fallRiskScaleSvc.GetRiskFactorsAsync(scaleId));

        /// <summary>
        ///     Create a new risk factor. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        /// <response code="200">Successfully</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not delete data.</response>
        [ApiVersion("1.0")]
        [HttpPost("factor")]
        public async Task<ActionResult> CreateRiskFactor([FromBody] FallRiskScoreReq dto) =>
            RaldezaStatus(await _fallRiskScaleSvc.SetRiskFactor(dto.ScaleId, dto.FactorId));

        /// <summary>
        ///     Remove a risk factor. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <param name="scaleId">Scale ID is required.</param>
        /// <param name="factorId">Factor ID is required.</param>
        /// <returns></returns>
        /// <response code="200">Successfully</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not delete data.</response>
        [ApiVersion("1.0")]
        [HttpDelete("factor/{scaleId:int}/{factorId:int}")]
        public async Task<ActionResult> DeleteRiskFactor([FromRoute] int scaleId, [FromRoute] int factorId) =>
            RaldezaStatus(await _fallRiskScaleSvc.DeleteRiskFactor(scaleId, factorId));

        /// <summary>
        ///     Get a latest risk factor. <br />
        ///     Version 1.0 <br />
        /// </summary>
        /// <param name="protocolNo">Protocol number is required.</param>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("1.0")]
        [HttpGet("latest/{protocolNo:int}")]
        public async Task<ActionResult<FallRiskFactorDto>> GetLatest([FromRoute] int protocolNo) =>
            RaldezaStatus(await _fallRiskScaleSvc.GetLatestAsync(protocolNo));

        /// <summary>
        ///     Get a latest risk factor. <br />
        ///     Version 2.0 <br />
        /// </summary>
        /// <param name="protocolNo">Protocol number is required.</param>
        /// <returns></returns>
        /// <response code="200">Success, returns records.</response>
        /// <response code="204">Successfully, but empty data.</response>
        /// <response code="400">Bad request</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No records found!</response>
        /// <response code="409">Error, Conflict.</response>
        /// <response code="500">Error, The server could not retrieve data.</response>
        [ApiVersion("2.0")]
        [HttpGet("latest/{protocolNo:int}")]
        public async Task<ActionResult<FallRiskScale2Res>> GetLatest2([FromRoute] int protocolNo) =>
            RaldezaStatus(await _fallRiskScale2Svc.GetLatestAsync(protocolNo));
        #endregion
    }
}
