/*
 * Declares reading a user's vital favorites and updating one favorite from a request, each result
 * wrapped in a StatusDto.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IUserVitalFavoriteSvc
{
    Task<StatusDto<IEnumerable<UserVitalFavoriteRes>>> GetAllAsync(int userId);
    Task<StatusDto<UserVitalFavoriteRes>> UpdateFavorite(UserVitalFavoriteReq request);
}
