/*
 * One drug line of a signage plan. ParentId links it to its plan. Most coded fields come as an id
 * and a display name together, such as HungrySatiatedId and HungrySatiatedName, or WayOfUseId and
 * WayOfUseName.
 */
using System;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Api.Model.Dto
{
    public class SignageDrugsDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Barcode { get; set; }
        public int ParentId { get; set; }
        public int? ProductCode { get; set; }
        /// <summary>
        /// Dose1 is an int while Dose2 is a float, so the two dose parts cannot hold the same range
        /// of values.
        /// </summary>
        public int? Dose1 { get; set; }
        public float? Dose2 { get; set; }
        public int? HungrySatiatedId { get; set; }
        public string HungrySatiatedName { get; set; }
        public int? WayOfUseId { get; set; }
        public string WayOfUseName { get; set; }
        public string Explanation { get; set; }
        public DateTime? TransactionDate { get; set; }
        public int? TransacterId { get; set; }
        public string Transacter { get; set; }
        /// <summary>
        /// Nullable, so a drug line may have no order type at all.
        /// </summary>
        public OrderType? OrderType { get; set; }
        public string ActiveIngredient { get; set; }
    }
}
