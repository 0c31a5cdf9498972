/*
 * Supplies care-level questions and computes a level from a CareLevelProposalReq, returning that
 * level as an int inside a StatusDto.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface ICareLevelProposalSvc
{
    Task<StatusDto<IEnumerable<CareLevelQuestionRes>>> GetQuestionsAsync();
    Task<StatusDto<int>> CalculateLevelAsync(CareLevelProposalReq dto);
}
