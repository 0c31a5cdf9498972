/*
 * Device-vital contract with a full list, a list per deviceId, lookup by id, and its own add,
 * update and remove, which have ICommonSvc's shape without inheriting it.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IDeviceVitalSvc
    {
        Task<StatusDto<IEnumerable<DeviceVitalRes>>> GetAllAsync();
        /// <summary>
        /// Overload taking deviceId; a call with no argument binds to the parameterless overload
        /// above.
        /// </summary>
        Task<StatusDto<IEnumerable<DeviceVitalRes>>> GetAllAsync(int deviceId);
        Task<StatusDto<DeviceVitalRes>> GetByIdAsync(int id);
        Task<StatusDto<DeviceVitalRes>> AddAsync(DeviceVitalReq dto);
        Task<StatusDto<DeviceVitalRes>> UpdateAsync(int id, DeviceVitalReq dto);
        Task<StatusDto> RemoveAsync(int id);
    }
}
