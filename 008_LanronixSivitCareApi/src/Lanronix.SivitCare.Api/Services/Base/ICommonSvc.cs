/*
 * Generic add, update and remove contract shared by several service interfaces, where TReq is the
 * incoming payload and TRes is the result carried back inside a StatusDto.
 */
using LanroNix.Model.Dto;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Base
{
  public interface ICommonSvc<TReq, TRes>
  {
    Task<StatusDto<TRes>> AddAsync(TReq request);
    Task<StatusDto<TRes>> UpdateAsync(int id, TReq request);
    /// <summary>
    /// Returns the non-generic StatusDto, so a removal reports only its status and no entity.
    /// </summary>
    Task<StatusDto> RemoveAsync(int id);
  }
}
