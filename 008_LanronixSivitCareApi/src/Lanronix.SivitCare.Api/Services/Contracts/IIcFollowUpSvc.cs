/*
 * Declares calls for follow-up records, listed by pre-register id, together with a discharge-date
 * check, an add-if-absent and a rollback.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Requests;
using Lanronix.SivitCare.Api.Model.Dto.ReportDto.Responses;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IIcFollowUpSvc
    {
        Task<StatusDto<IEnumerable<IcFollowUpDto>>> GetAllAsync(int preRegisterId);
        Task<StatusDto<IcFollowUpDto>> GetByIdAsync(int id);
        Task<StatusDto<IcFollowUpDto>> AddAsync(IcFollowUpDto dto);
        Task<StatusDto<IcFollowUpDto>> UpdateAsync(int id, IcFollowUpDto dto);
        Task<StatusDto> RemoveAsync(int id);
        Task<StatusDto<IcFollowUpDto>> GetLatestAsync(int preRegisterId);
        /// <summary>
        /// Takes a single int named dto and returns an IcFollowUpRoolBackDtoRes.
        /// </summary>
        Task<StatusDto<IcFollowUpRoolBackDtoRes>> CheckAndSetLastDischargeDateAsync(int dto);
        /// <summary>
        /// Returns a ValueTask with no status, unlike the other members.
        /// </summary>
        ValueTask AddIfNotExists(IcFollowUp entity);
        /// <summary>
        /// Takes a request DTO and returns only a status.
        /// </summary>
        Task<StatusDto> RollBackAsync(IcFollowUpRoolBackDtoReq dto);
    }
}
