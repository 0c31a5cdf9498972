/*
 * Attaches a device to a pre-registration, with an optional ventilation method code.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request
{
    public class PatientDeviceReq : RaldezaDto
    {
        public int PreRegisterId { get; set; }
        public int DeviceId { get; set; }
        public int? VentilationMethod { get; set; }
    }

}
