/*
 * Declares yes/no checks for whether a stay, identified by preRegisterId, has a given record
 * completed. Each check returns a boolean inside a StatusDto.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IRequirementCheckSvc
{
    Task<StatusDto<bool>> HasCompletedApacheScore(int preRegisterId);

    Task<StatusDto<bool>> HasCompletedGKSScore(int preRegisterId);

    Task<StatusDto<bool>> HasCompletedPressureSore(int preRegisterId);

    Task<StatusDto<bool>> HasCompletedProgressNote(int preRegisterId);
    
    Task<StatusDto<bool>> HasCompletedPatientRelativeInformation(int preRegisterId);

    Task<StatusDto<bool>> HasCompletedNutrition(int preRegisterId);
    
    /// <summary>
    /// Only the vital check needs more than the preRegisterId: it also takes a VitalType and a
    /// protocolNo.
    /// </summary>
    Task<StatusDto<bool>> HasCompletedVital(VitalType vitalType,int preRegisterId,int protocolNo);
}
