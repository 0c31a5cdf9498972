/*
 * Lists history events by protocol, adds an IcHistoryEvent entity as given, and marks one event
 * seen by id.
 */
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IHistoryEventSvc
{
    Task<StatusDto<IEnumerable<HistoryEventDto>>> GetAllAsync(int protocolNo);
    Task<StatusDto<IcHistoryEvent>> AddAsync(IcHistoryEvent entity);
    Task<StatusDto> SetSeenAsync(int id);
}
