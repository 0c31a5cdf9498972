/*
 * Device registration with connection type, client and server addressing, host name, model,
 * trademark, serial number and an active flag.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Response
{
    public class DeviceRes : RaldezaDto
    {
        public int DeviceId { get; set; }
        public int? LanronixId { get; set; }
        public DeviceConType? ConType { get; set; }
        /// <summary>
        /// ClientIp is a string and both ports are nullable ints, so network settings may be left
        /// unset.
        /// </summary>
        public string ClientIp { get; set; }
        public int? ClientPort { get; set; }
        public int? ServerPort { get; set; }
        public string PcName { get; set; }
        /// <summary>
        /// DeviceType is required, unlike ConType, and reads as the enum's zero value when omitted.
        /// </summary>
        public DeviceType DeviceType { get; set; }
        public string Model { get; set; }
        public string Trademark { get; set; }
        public string SerialNo { get; set; }
        public bool Active { get; set; }
        public string User { get; set; }
    }
}
