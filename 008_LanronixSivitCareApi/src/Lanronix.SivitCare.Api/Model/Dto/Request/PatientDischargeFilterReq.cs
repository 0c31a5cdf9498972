/*
 * Query filter for discharges by department and date range, where each property binds from a named
 * query-string key.
 */
using LanroNix.Model.Dto.Abstractions;
using Microsoft.AspNetCore.Mvc;
using System;
using System.ComponentModel.DataAnnotations;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientDischargeFilterReq : RaldezaDto
    {
        /// <summary>
        /// The Name fixes the key, so for example ?departmentId=5 binds 5 here; the same applies to
        /// startDate and endDate below.
        /// </summary>
        [Required]
        [FromQuery(Name = "departmentId")]
        public int DepartmentId { get; set; }
        [Required]
        [FromQuery(Name = "startDate")]
        public DateTime StartDate { get; set; }
        [Required]
        [FromQuery(Name = "endDate")]
        public DateTime EndDate { get; set; }
    }
}
