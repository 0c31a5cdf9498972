/*
 * Filter listing a service's batch requests between a start and finish date, with an
 * approval-status selector that validation limits to 0 or 1.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class BatchRequestListRequest
    {
        /// <summary>
        /// Zero or negative service ids fail validation.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "Geçerli değil.")]
        public int ServiceId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime FinishDate { get; set; }
        /// <summary>
        ///     {0:"Tümü"},{1:"Onaylanmış İstemler"},{2:"Onay Bekleyen İstemler"}
        /// </summary>
        [Range(0, 1, ErrorMessage = "Geçerli değil.")]
        public int ApprovalStatus { get; set; }
    }
}
