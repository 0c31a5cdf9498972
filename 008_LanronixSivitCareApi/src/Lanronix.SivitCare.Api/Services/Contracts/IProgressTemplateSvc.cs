/*
 * Extends the shared ICommonSvc contract, typed with ProgressTemplateReq and ProgressTemplateRes.
 * It adds template listing per doctorId and a filled-template query that also needs the
 * preRegisterId and protocolNo.
 */
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;
using LanroNix.Model.Dto;
using Microsoft.EntityFrameworkCore;
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Api.Services.Contracts;

public interface IProgressTemplateSvc : ICommonSvc<ProgressTemplateReq, ProgressTemplateRes>
{
    Task<StatusDto<IEnumerable<ProgressTemplateRes>>> GetAllAsync(int doctorId);
    /// <summary>
    /// Returns a List, while the plain listing returns an IEnumerable.
    /// </summary>
    Task<StatusDto<List<ProgressTemplateRes>>> GetAllFilledTemplatesAsync(int doctorId, int preRegisterId, int protocolNo);
}
