/*
 * Declares the batch-request operations that ProductController calls: adding a request, setting
 * its approval status, adding products to it and listing requests, each returning a
 * StatusDto-wrapped response.
 */
using LanroNix.Inpatient.Api.Model.Dto;
using LanroNix.Inpatient.Api.Model.Dto.Entry;
using LanroNix.Inpatient.Api.Model.Dto.Response;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Model.Dto;

namespace LanroNix.Inpatient.Api.Services.Contracts
{
    public interface IBatchRequestSvc
    {
        Task<StatusDto<BatchRequestResponse>> Add(BatchRequestDto request);
        Task<StatusDto<BatchRequestApprovalResponse>> Approval(int id, PharmacyRequestStatus pharmacyRequestStatus);
        Task<StatusDto<BatchRequestProductAddResponse>> ProductAdd(BatchRequestProductRequest request);
        Task<StatusDto<IEnumerable<BatchRequestListDto>>> List(BatchRequestListRequest request);
    }
}
