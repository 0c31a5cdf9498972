/*
 * Declares one operation returning all UssDataDto items inside a StatusDto.
 */
using Lanronix.SivitCare.Api.Model.Dto.Uss;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IUssSvc
{
    Task<StatusDto<IEnumerable<UssDataDto>>> GetAllAsync();
}
