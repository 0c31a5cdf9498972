/*
 * Anamnesis contract built on the common add, update and remove operations. It adds a per-patient
 * listing and AnamnesisInfoUpdate, which takes only the request, with no separate id, and returns
 * a status with no payload.
 */
using LanroNix.Model.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Api.Model.Dto.Response;
using Lanronix.SivitCare.Api.Services.Base;

namespace Lanronix.SivitCare.Api.Services.Contracts
{
	public interface IAnamnesisSvc : ICommonSvc<AnamnesisReq, AnamnesisRes>
	{
		Task<StatusDto<IEnumerable<AnamnesisRes>>> GetAllAsync(int patientId);
		Task<StatusDto> AnamnesisInfoUpdate(AnamnesisReq request);
	}
}
