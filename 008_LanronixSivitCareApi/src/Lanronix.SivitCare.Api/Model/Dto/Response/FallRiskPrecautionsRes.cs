/*
 * Adds the stored Id and record Date to the precautions request fields.
 */
using System;
using Lanronix.SivitCare.Ef.Entities.Enums;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class FallRiskPrecautionsRes : Request.FallRiskPrecautionsReq
    {
        public DateTime Date { get; set; }
        public int Id { get; set; }
    }
}
