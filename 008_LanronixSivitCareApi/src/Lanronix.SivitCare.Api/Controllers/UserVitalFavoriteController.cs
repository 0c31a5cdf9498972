/*
 * Lets clients read and change a user's vital favorites through IUserVitalFavoriteSvc. Both routes
 * use the [action] token, so the method names GetAll and UpdateFavorite appear in the URL, and
 * renaming either method changes its route. The update takes the whole request from the body with
 * no id in the route, and both actions return the service status through RaldezaStatus.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Contracts;
using LanroNix.AspNetCore.Hbys.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Controllers;

public class UserVitalFavoriteController : HbysAuthorizedController
{
    private readonly IUserVitalFavoriteSvc _userVitalFavoriteSvc;

    public UserVitalFavoriteController(IUserVitalFavoriteSvc userVitalFavoriteSvc)
    {
        _userVitalFavoriteSvc = userVitalFavoriteSvc;
    }
    
    [HttpGet("[action]/{userId:int}")]
    public async Task<ActionResult<IEnumerable<UserVitalFavoriteRes>>> GetAll([FromRoute] int userId)
    {
        var status = await _userVitalFavoriteSvc.GetAllAsync(userId);
        return RaldezaStatus(status);
    }
    
    [HttpPut("[action]")]
    public async Task<ActionResult<UserVitalFavoriteRes>> UpdateFavorite([FromBody] UserVitalFavoriteReq request)
    {
        var status = await _userVitalFavoriteSvc.UpdateFavorite(request);
        return RaldezaStatus(status);
    }
}
