using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Controllers;
using LanroNix.Model.Dto;
using LanroNix.Utils;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers
{
    /// <summary>
    /// All five actions pass the service result unchanged to RaldezaStatus, so the response codes
    /// listed in the XML comments hold only as far as that helper and IFavoriteSvc produce them.
    /// Routes that take an id use the :int constraint, so a non-numeric id matches no action and
    /// gets 404 without reaching the service. GetAll reads the optional type from the query string.
    /// When it is absent the service receives null and must handle an unfiltered request.
    /// [AllowNull] only informs nullable analysis and has no effect on binding.
    /// </summary>
    public class FavoriteController : HbysAuthorizedController
    {
        private readonly IFavoriteSvc _favoriteSvc;

        /// <summary>
        /// The controller keeps no state besides this service, so all behaviour of the actions
        /// lives in IFavoriteSvc.
        /// </summary>
        public FavoriteController(IFavoriteSvc favoriteSvc)
        {
            _favoriteSvc = favoriteSvc;
        }


        /// <summary>
        ///     <b>Favori Tanımları</b> Listesini çeker.<br />
        /// </summary>
        /// <response code="200">Başarılı.</response>
        /// <response code="204">Success, but returns a empty record.</response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access.</response>
        /// <response code="404">No records found!.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpGet]
        public async Task<ActionResult<IEnumerable<FavoriteRes>>> GetAll([AllowNull] [FromQuery] FavoriteRefType? type) =>
            RaldezaStatus(await _favoriteSvc.GetAllAsync(type));

        /// <summary>
        ///     Verilen <b>Favori Tanımı</b> modelini çeker.<br />
        /// </summary>
        /// <response code="200">Başarılı.</response>
        /// <response code="204">Success, but returns a empty record.</response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access.</response>
        /// <response code="404">No records found!.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpGet("{id:int}")]
        public async Task<ActionResult<FavoriteRes>> Get([FromRoute] int id) => RaldezaStatus(await _favoriteSvc.GetByIdAsync(id));


        /// <summary>
        ///     Verilen <b>Favori Tanımı</b> modelini ekler.<br />
        /// </summary>
        /// <response code="200">Başarılı.</response>
        /// <response code="204">Success, but returns a empty record.</response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access.</response>
        /// <response code="404">No records found!.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpPost]
        public async Task<ActionResult<FavoriteRes>> Create([FromBody] FavoriteReq dto) => RaldezaStatus(await _favoriteSvc.AddAsync(dto));


        /// <summary>
        ///     Verilen <b>Favori Tanımı</b> modelini günceller.<br />
        /// </summary>
        /// <response code="200">Başarılı.</response>
        /// <response code="204">Success, but returns a empty record.</response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access.</response>
        /// <response code="404">No records found!.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpPut("{id:int}")]
        public async Task<ActionResult<FavoriteRes>> Edit([FromRoute] int id, [FromBody] FavoriteReq dto) => RaldezaStatus(await _favoriteSvc.UpdateAsync(id, dto));

        /// <summary>
        ///     Verilen <b>Favori Tanımı</b> modelini siler.<br />
        /// </summary>
        /// <response code="200">Data became deleted successfully. It can not be undone! </response>
        /// <response code="400">Bad request.</response>
        /// <response code="401">Unauthorized to access</response>
        /// <response code="404">No record found.</response>
        /// <response code="409">İş akışı anlamlı bir hata yayınladı.</response>
        /// <response code="500">The request could not be processed because of conflict in the request. Indicates a system error!</response>
        [HttpDelete("{id:int}")]
        public async Task<ActionResult> Delete([FromRoute] int id) => RaldezaStatus(await _favoriteSvc.RemoveAsync(id));
    }
}
