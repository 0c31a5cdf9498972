/*
 * One drug line of a delivery, with ParentId, DrugId and Amount as plain ints that default to 0,
 * plus an expiry date.
 */
using Lanronix.SivitCare.Api.Model.Attribute;
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class DrugDeliveryDetailReq : RaldezaDto
    {
        public int ParentId { get; set; }
        public int DrugId { get; set; }
        public int Amount { get; set; }

        /// <summary>
        /// Among these request types, only this date and InvasiveReq.DateToChange carry
        /// IgnoreMaxDateValidation.
        /// </summary>
        [IgnoreMaxDateValidation]
        public DateTime ExpiryDate { get; set; }
    }

}
