/*
 * Declares the calls for invasive records per protocol number, beyond plain create, read, update
 * and remove.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IInvasiveSvc
{
    Task<StatusDto<IEnumerable<InvasiveDto>>> GetAllAsync(int protocolNo);
    Task<StatusDto<InvasiveDto>> GetByIdAsync(int id);
    Task<StatusDto<InvasiveDto>> AddAsync(InvasiveReq dto);
    Task<StatusDto<InvasiveDto>> UpdateAsync(int id, InvasiveReq dto);
    Task<StatusDto> RemoveAsync(int id);

    /// <summary>
    /// Ejection takes its own InvasiveEjectReq and returns the resulting InvasiveDto.
    /// </summary>
    Task<StatusDto<InvasiveDto>> EjectAsync(InvasiveEjectReq dto);
    Task<StatusDto<IEnumerable<InvasiveDto>>> GetBodyAreasAsync(int protocolNo);
    /// <summary>
    /// This check and HasUpcomingInvasiveChangeAsync return a bool inside a StatusDto for the
    /// protocol.
    /// </summary>
    Task<StatusDto<bool>> HasExpiredInvasiveAsync(int protocolNo);
    Task<StatusDto<bool>> HasUpcomingInvasiveChangeAsync(int protocolNo);
}
