/*
 * Declares three groups of pressure-sore operations. The first covers the sore records, listed per
 * protocolNo, together with the body areas. The other two cover the images and details attached to
 * a sore by pressureSoreId. Each group has get-all, get-by-id, add, update and remove.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using LanroNix.Model.Dto;

#pragma warning disable CS8618
namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IPressureSoresSvc
{
    #region PressureSores

    Task<StatusDto<IEnumerable<AreaRes>>> GetAreas();
    Task<StatusDto<IEnumerable<PressureSoresRes>>> GetAllAsync(int protocolNo);
    Task<StatusDto<PressureSoresRes>> GetByIdAsync(int id);
    /// <summary>
    /// Sore add and update return the stored PressureSoresRes, whereas the image and detail writes
    /// return only a status.
    /// </summary>
    Task<StatusDto<PressureSoresRes>> AddAsync(PressureSoresReq dto);
    Task<StatusDto<PressureSoresRes>> UpdateAsync(int id, PressureSoresReq dto);
    Task<StatusDto> RemoveAsync(int id);

    #endregion

    #region PressureSoresImage

    Task<StatusDto<IEnumerable<PressureSoreImageRes>>> GetImageAsync(int pressureSoreId);
    Task<StatusDto<PressureSoreImageRes>> GetImageByIdAsync(int id);
    /// <summary>
    /// Images use separate request types for create and update.
    /// </summary>
    Task<StatusDto> AddImagesAsync(CreatePressureSoreImageReq req);
    Task<StatusDto> UpdateImagesAsync(int id, UpdatePressureSoreImageReq req);
    Task<StatusDto> RemoveImagesAsync(int id);

    #endregion

    #region PressureSoresDetail

    Task<StatusDto<IEnumerable<PressureSoreDetailRes>>> GetDetailAsync(int pressureSoreId);
    Task<StatusDto<PressureSoreDetailRes>> GetDetailByIdAsync(int id);
    Task<StatusDto> AddDetailAsync(PressureSoreDetailReq req);
    /// <summary>
    /// Assessment notes have their own request type and their own entry point, separate from
    /// AddDetailAsync and UpdateDetailAsync.
    /// </summary>
    Task<StatusDto> AddAssessmentNoteToDetailAsync(PressureSoreAssessmentNoteReq req);
    Task<StatusDto> UpdateDetailAsync(int id, PressureSoreDetailReq req);
    Task<StatusDto> RemoveDetailAsync(int id);

    #endregion
}
