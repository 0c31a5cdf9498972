/*
 * Declares the asynchronous create, read, update and remove calls for favorites, each returning a
 * StatusDto.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IFavoriteSvc
    {
        /// <summary>
        /// type is nullable, so callers may pass null as well as a FavoriteRefType value.
        /// </summary>
        Task<StatusDto<IEnumerable<FavoriteRes>>> GetAllAsync(FavoriteRefType? type);
        Task<StatusDto<FavoriteRes>> GetByIdAsync(int id);
        Task<StatusDto<FavoriteRes>> AddAsync(FavoriteReq dto);
        Task<StatusDto<FavoriteRes>> UpdateAsync(int id, FavoriteReq dto);
        Task<StatusDto> RemoveAsync(int id);
    }
}
