/*
 * Declares two kinds of score operations. Stored scores are read per protocolNo, per preRegisterId
 * or by id, and written through add, update and remove. They can also be queried for the latest
 * value or record of a ScoreType. The calculators take an input DTO and return a result DTO
 * wrapped in StatusDto but not in a Task, so callers use them without awaiting.
 */
using Lanronix.Clinical.Utils;
using Lanronix.Clinical.Utils.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IScoreSvc
{
    /// <summary>
    /// yatPol is nullable, so the protocol listing can be requested without it.
    /// </summary>
    Task<StatusDto<IEnumerable<ScoreRes>>> GetAllAsync(int protocolNo, ScoreType type, string? yatPol);
    Task<StatusDto<IEnumerable<ScoreRes>>> GetAllByPreRegisterIdAsync(int preRegisterId, ScoreType type);
    /// <summary>
    /// With params, callers can pass several ScoreType values inline; if none are passed, types is
    /// an empty array.
    /// </summary>
    Task<StatusDto<IEnumerable<ScoreRes>>> GetScoresAsync(int preRegisterId, params ScoreType[] types);
    Task<StatusDto<ScoreRes>> GetByIdAsync(int id);
    Task<StatusDto<ScoreRes>> AddAsync(ScoreReq dto);
    Task<StatusDto<ScoreRes>> UpdateAsync(int id, ScoreReq dto);
    Task<StatusDto> RemoveAsync(int id);
    /// <summary>
    /// This returns only the value as a string, while GetLastScoreAsync returns the full ScoreRes.
    /// </summary>
    Task<StatusDto<string>> GetLastScoreValueAsync(int preRegisterId, ScoreType typ);
    Task<StatusDto<ScoreRes>> GetLastScoreAsync(int preRegisterId, ScoreType typ);
    /// <summary>
    /// Takes no ScoreType filter and returns LatestValueDto items typed by ScoreType.
    /// </summary>
    Task<StatusDto<IEnumerable<LatestValueDto<ScoreType>>>> GetLastScoresAsync(int preRegisterId);
    StatusDto<ApacheResultDto> ApacheCalculate(ApacheInputDto data);
    StatusDto<SapsResultDto> SapsCalculate(SapsInputDto data);
    StatusDto<SofaResultDto> SofaCalculate(SofaInputDto data);
    StatusDto<EuroResultDto> EuroCalculate(EuroInputDto dto);
    StatusDto<PrismResultDto> PrismCalculate(PrismInputDto dto);
    StatusDto<ApgarScoreResultDto> ApgarCalculate(ApgarInputDto dto);
    StatusDto<Snap2ResultDto> Snap2Calculate(Snap2InputDto dto);
    StatusDto<GfrResultDto> GfrCalculate(GfrInputDto dto);
    /// <summary>
    /// Both Casus variants return the same CasusResultDto and differ only in their input type.
    /// </summary>
    StatusDto<CasusResultDto> CasusAdditiveCalculate(CasusAdditiveInputDto dto);
    StatusDto<CasusResultDto> CasusLogisticCalculate(CasusLogisticInputDto dto);
    StatusDto<BradenResultDto> BradenCalculate(BradenInputDto dto);
    StatusDto<BradenQResultDto> BradenQCalculate(BradenQInputDto dto);
    StatusDto<PushResultDto> PushCalculate(PushInputDto dto);
    StatusDto<NortonResultDto> NortonCalculate(NortonInputDto dto);
    StatusDto<GlasgowResultDto> GksCalculate(GlasgowInputDto dto);
    StatusDto<PelodResultDto> PelodCalculate(PelodInputDto dto);
    StatusDto<EmaResultDto> EmaCalculate(EmaInputDto dto);
    StatusDto<QSofaResultDto> QSofaCalculate(QSofaInputDto dto);
    StatusDto<AaO2GradientResultDto> AaO2GradientCalculate(AaO2GradientInputDto dto);
}
