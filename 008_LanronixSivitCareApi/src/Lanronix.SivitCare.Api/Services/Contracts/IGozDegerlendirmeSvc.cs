/*
 * Declares the list, add, update and delete calls for GozDegerlendirme records, each returning a
 * StatusDto.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Ef;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IGozDegerlendirmeSvc
{
     Task<StatusDto<IEnumerable<GozDegerlendirmeRes>>> GetAllByPreRegisterId(int preRegisterId);
     Task<StatusDto<GozDegerlendirmeRes>> AddAsync(GozDegerlendirmeReq request);
     Task<StatusDto<GozDegerlendirmeRes>> UpdateAsync(int id, GozDegerlendirmeReq request);
     /// <summary>
     /// Deletion is named DeleteAsync here, not RemoveAsync.
     /// </summary>
     Task<StatusDto> DeleteAsync(int id);
}
