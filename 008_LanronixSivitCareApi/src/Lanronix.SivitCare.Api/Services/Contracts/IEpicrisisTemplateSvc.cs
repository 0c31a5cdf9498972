/*
 * Extends the shared ICommonSvc contract for epicrisis templates with listings scoped to a doctor.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using LanroNix.Model.Dto;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
    public interface IEpicrisisTemplateSvc : ICommonSvc<EpicrisisTemplateReq, EpicrisisTemplateRes>
    {
        Task<StatusDto<IEnumerable<EpicrisisTemplateRes>>> GetAllAsync(int doctorId);
        /// <summary>
        /// Needs doctor, pre-register and protocol numbers together, and returns a List rather than
        /// the IEnumerable of GetAllAsync.
        /// </summary>
        Task<StatusDto<List<EpicrisisTemplateRes>>> GetAllFilledTemplatesAsync(int doctorId, int preRegisterId,
            int protocolNo);
    }
}
