/*
 * Read-only contract returning a patient's ChronicDiseaseDto entries inside a StatusDto.
 */
using LanroNix.Model.Dto;
using Lanronix.SivitCare.Api.Model.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
  public interface IChronicDiseasesSvc
  {
    Task<StatusDto<IEnumerable<ChronicDiseaseDto>>> GetAll(int patientId);
  }
}
