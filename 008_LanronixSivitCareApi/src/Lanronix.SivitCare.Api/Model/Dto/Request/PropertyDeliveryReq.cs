/*
 * Records belongings handed over for a registration: clothing and count, cash, card, jewelry,
 * other items, receiving nurse and date, and the relative.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PropertyDeliveryReq:RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public string Clothing { get; set; }
        public int? ClothingCount { get; set; }
        /// <summary>
        /// Cash and card values are text, so they are kept as entered with no number format.
        /// </summary>
        public string CashMoney { get; set; }
        public string CreditCard { get; set; }
        public string Jewelry { get; set; }
        public string Other { get; set; }
        /// <summary>
        /// A non-nullable id, so an omitted nurse arrives as 0.
        /// </summary>
        public int RecipientNurse { get; set; }
        public DateTime RecipientDate { get; set; }
        public string DeliveryPatientRelative { get; set; }
    }
}
