/*
 * Reference-data lookups: invoice descriptions by parent id, sending institutions by type,
 * definitions by group, and key-based searches over ICD, ATC, services, package services, nursing
 * diagnoses and NCP constants. Each method returns its matches as a list inside a StatusDto.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using Lanronix.SivitCare.Api.Model.Enums;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IConstantsSvc
  {
    Task<StatusDto<IEnumerable<CodeNameDto>>> GetInvoiceDescriptionAsync(int parentId);
    Task<StatusDto<IEnumerable<IdNameDto>>> GetSendingInstitutionAsync(int typ);
    Task<StatusDto<IEnumerable<IdNameDto>>> GetDefinitionsAsync(int groupId);
    Task<StatusDto<IEnumerable<IcdDto>>> GetSearchIcdAsync(string key);
    Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchAtcAsync(string key);
    /// <summary>
    /// type is a ServiceListType, where Lab and LAB are the same value 1, so an implementation
    /// cannot tell them apart.
    /// </summary>
    Task<StatusDto<IEnumerable<ServiceDto>>> GetSearchServicesAsync(string key, ServiceListType type);
    Task<StatusDto<IEnumerable<QuickPackageDto>>> GetSearchPackageServicesAsync(string key);
    Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchNursingDiagnosisAsync(string key);
    /// <summary>
    /// Narrows the search by ndId and by the NcpConstType kind as well as by key.
    /// </summary>
    Task<StatusDto<IEnumerable<IdNameDto>>> GetSearchNcpConstantsAsync(string key, int ndId, NcpConstType type);
  }
}
