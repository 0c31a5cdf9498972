/*
 * Braden result that adds a single integer Score to the fields of BaseResultDto.
 */
using Lanronix.Clinical.Utils.Dto;
using Lanronix.SivitCare.Api.Model.Dto.Request;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class BradenQRes : BaseResultDto
    {
        public int Score { get; set; }
    }
}
