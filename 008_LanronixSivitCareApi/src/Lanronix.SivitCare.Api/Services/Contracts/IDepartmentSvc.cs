/*
 * Lists all departments or searches consultation departments by a key string, returning both as
 * DepartmentRes items inside a StatusDto.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IDepartmentSvc
  {
    Task<StatusDto<IEnumerable<DepartmentRes>>> GetAllAsync();
    Task<StatusDto<IEnumerable<DepartmentRes>>> GetSearchConsultationDepartmentsAsync(string key);
  }
}
