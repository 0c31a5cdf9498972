/*
 * Batch request input checked by data annotations: stock id must be positive, group type 1 or 2.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class BatchRequestDto
    {
        public BatchRequestDto()
        {
            // Stays the local current time unless the caller sets Date.
            Date = DateTime.Now;
        }
        public DateTime Date { get; set; }
        [Range(1, int.MaxValue, ErrorMessage = "Geçerli değil.")]
        public int StockId { get; set; }
        [Range(1, 2, ErrorMessage = "Geçerli değil.")]
        public TopluIstemGrupTuru GroupType { get; set; }
    }
}
