/*
 * Anamnesis item tied to a patient and doctor and placed by UstId, group and sequence. The group's
 * display text is derived on every read.
 */
using Lanronix.SivitCare.Api.Model.Enums;
using LanroNix.Model.Dto.Abstractions;
using LanroNix.Utils.Extensions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class AnamnesisRes : RaldezaDto
    {
        public int? Id { get; set; }
        public int? UstId { get; set; }
        public int? GroupId { get; set; }
        public string Definition { get; set; }
        public int? Sequence { get; set; }
        public decimal? PatientId { get; set; }
        public int? DoctorId { get; set; }
        public string DoctorName { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string TransactionByUser { get; set; }
        public int? IsChecked { get; set; } //checboxun kontrol söyleyecek
        public string ShortCode { get; set; }
        public decimal? NutritionId { get; set; }
        public decimal? NutritionType { get; set; }
        /// <summary>
        /// Null when GroupId is null. Otherwise the int is cast straight to AnamnesisGroupType with
        /// no range check and passed to GetDescription, so an id outside the defined members still
        /// reaches that call.
        /// </summary>
        public string GroupName => GroupId.HasValue ? ((AnamnesisGroupType)GroupId.Value).GetDescription() : null;
    }
}
