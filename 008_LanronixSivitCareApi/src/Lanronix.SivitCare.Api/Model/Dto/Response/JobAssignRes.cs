/*
 * One assignment of a job to a person, with its JobType, description and a required StartDate.
 * EndDate and ApplyTime are nullable, so an entry can lack either.
 */
using LanroNix.Model.Dto.Abstractions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using System;
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class JobAssignRes : RaldezaDto
    {
        public int Id { get; set; }
        public int JobId { get; set; }
        public JobType JobType { get; set; }
        public string Description { get; set; }
        public string FullName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? ApplyTime { get; set; }
    }
}
