/*
 * Declares the vital signs service contract, keyed mostly by protocol number or pre-registration
 * id plus a date: summaries, parameter lists and details, last values, sheets, detail create,
 * update and remove, and a delta check of a value. Most results come wrapped in StatusDto, while
 * GetLastVitalValueAsync and GetVitalTypes return bare values. The Obsolete region keeps an older
 * CRUD set built on VitalReq and VitalRes.
 */
using LanroNix.Model.Dto;
using System.Collections.Generic;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IVitalSvc
{
    Task<StatusDto<List<VitalInfoRes>>> GetVitalSummaryAsync(int prtNo, DateTime date);
	Task<StatusDto<List<VitalInfoRes>>> GetVitalSummaryOverviewAsync(int prtNo, DateTime date);
    /// <summary>
    /// date2 is nullable, so a caller may pass one date alone or a second date as well.
    /// </summary>
    Task<StatusDto<List<VitalParametersRes>>> GetVitalParameterAsync(VitalType typ, int prtNo, DateTime date, DateTime? date2);
	Task<StatusDto<List<VitalParametersRes>>> GetVitalParameterFavoriteAsync(int prtNo, DateTime date, DateTime? date2);
    Task<StatusDto<List<CreateVitalParametersDetailRes>>> GetVitalParameterDetailAsync(int definitionId, int prtNo, DateTime date, DateTime? date2);
    Task<StatusDto<CreateVitalParametersDetailRes>> GetVitalParameterDetailByIdAsync(int id);
    /// <summary>
    /// Returns a plain string with no StatusDto wrapper; the batch form below takes several
    /// VitalDefType values at once.
    /// </summary>
    Task<string> GetLastVitalValueAsync(int preRegisterId, VitalDefType typ);
    Task<StatusDto<IEnumerable<LatestValueDto<VitalDefType>>>> GetLastVitalsValueAsync(int preRegisterId, IEnumerable<VitalDefType> types);
    Task<StatusDto<IEnumerable<VitalSheetDto>>> GetSheetAsync(int protocolNo, DateTime date, VitalType? type = null);
	Task<StatusDto<IEnumerable<VitalSheetDto>>> GetSheetByVitalTypeAsync(VitalType type , int protocolNo, DateTime date);
    Task<StatusDto<CreateVitalParametersDetailRes>> AddParameterDetailAsync(CreateVitalParametersDetailReq dto);
    /// <summary>
    /// Takes the response DTO as input, unlike AddParameterDetailAsync, which takes the request
    /// DTO.
    /// </summary>
    Task<StatusDto<CreateVitalParametersDetailRes>> UpdateParameterDetailAsync(int id, CreateVitalParametersDetailRes dto);
    Task<StatusDto> RemoveParameterDetailAsync(int id);
    Task<StatusDto> DeltaCheckAsync(DeltaCheckType type, int preRegisterId, double value);

	#region Obsolete
	Task<StatusDto<IEnumerable<VitalRes>>> GetAllAsync();
    Task<StatusDto<IEnumerable<VitalRes>>> GetAllAsync(VitalType type);
    Task<StatusDto<VitalRes>> GetByIdAsync(int id);
    Task<StatusDto<VitalRes>> AddAsync(VitalReq dto);
    Task<StatusDto<VitalRes>> UpdateAsync(int id, VitalReq dto);
    Task<StatusDto> RemoveAsync(int id);
    #endregion


    Task<List<string>> GetVitalTypes();

}
