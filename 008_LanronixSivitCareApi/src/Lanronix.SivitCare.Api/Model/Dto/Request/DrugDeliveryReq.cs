/*
 * Header of a drug delivery; Date is non-nullable, so an omitted value binds as DateTime.MinValue.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class DrugDeliveryReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public string DeliveryBy { get; set; }
        public DateTime Date { get; set; }

    }

}
