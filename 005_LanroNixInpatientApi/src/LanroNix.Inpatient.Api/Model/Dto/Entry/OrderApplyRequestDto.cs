/*
 * Request recording the application of one order detail at a given time, with delay-note, QR and
 * physical-application answers and an option to skip interaction checks.
 */
using LanroNix.Inpatient.Api.Model.Dto.Question;
using LanroNix.Model.Dto.Abstractions;
using System;

namespace LanroNix.Inpatient.Api.Model.Dto.Entry
{
    public class OrderApplyRequestDto : RaldezaDto
    {
        /// <summary>
        /// Nested objects start non-null, so handlers can read them when a client omits them.
        /// </summary>
        public OrderApplyRequestDto()
        {
            QrData = new QrCode();
            DelayNote = new DelayNote();
            PhysicalApplication = new OrderPhysicalApplicationRequest();
        }

        /// <summary>
        /// OrderApplyDetailId
        /// </summary>
        public int DetailId { get; set; }
        public DateTime ApplyTime { get; set; }
        public DelayNote DelayNote  { get; set; }
        public bool SkipInteractions { get; set; }
        public QrCode QrData { get; set; }

        public OrderPhysicalApplicationRequest PhysicalApplication { get; set; }
    }
}
