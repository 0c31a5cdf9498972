/*
 * Declares create, read, update and remove for StateOfConsciousnessDto records, listed per
 * protocolNo and otherwise addressed by record id, plus a latest-record query.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IStateOfConsciousnessSvc
    {
        Task<StatusDto<IEnumerable<StateOfConsciousnessDto>>> GetAllAsync(int protocolNo);
        Task<StatusDto<StateOfConsciousnessDto>> GetByIdAsync(int id);
        Task<StatusDto<StateOfConsciousnessDto>> AddAsync(StateOfConsciousnessReq dto);
        Task<StatusDto<StateOfConsciousnessDto>> UpdateAsync(int id, StateOfConsciousnessReq dto);
        Task<StatusDto> RemoveAsync(int id);
        /// <summary>
        /// Returns a single record for the protocolNo rather than a list, which lets callers get
        /// the most recent entry without sorting GetAllAsync results.
        /// </summary>
        Task<StatusDto<StateOfConsciousnessDto>> GetLatestAsync(int protocolNo);
    }
}
