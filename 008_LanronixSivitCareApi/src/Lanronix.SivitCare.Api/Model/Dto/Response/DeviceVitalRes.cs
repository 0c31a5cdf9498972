/*
 * Maps one vital to one device under a device-side code, with an active flag and record date.
 * DeviceType here is a plain int, not an enum.
 */
using LanroNix.Model.Dto.Abstractions;
using System;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class DeviceVitalRes: RaldezaDto
    {
        public int Id { get; set; }
        public int DeviceId { get; set; }
        public int VitalId { get; set; }
        public string VitalName { get; set; }
        public int DeviceType { get; set; }
        public string VitalDeviceCode { get; set; }
        public bool Active { get; set; }
        public DateTime RecordDate { get; set; }
    }
}
