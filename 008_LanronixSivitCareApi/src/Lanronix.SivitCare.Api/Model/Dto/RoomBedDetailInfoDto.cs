/*
 * Extends a room-bed row with the devices at that bed and the patient and visit placed on it.
 */
namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class RoomBedDetailInfoDto:RoomBedDto
    {
        public List<RoomBedDeviceDto> Devices { get; set; }
        /// <summary>
        /// PatientId and VisitId are nullable longs, unlike the int ids elsewhere, so a bed without
        /// a patient can be represented.
        /// </summary>
        public long? PatientId { get; set; }
        public string PatientFullName { get; set; }
        public long? VisitId { get; set; }
    }

    public class RoomBedDeviceDto { 
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Type and DeviceType resolve to the same enum, once through a relative name and once
        /// through a full name. Each is set on its own.
        /// </summary>
        public Ef.Entities.Enums.DeviceType Type { get; set; }
        public int ClinicDeviceId { get; set; }
        public string DeviceName { get; set; }
        public Lanronix.SivitCare.Ef.Entities.Enums.DeviceType DeviceType { get; set; }
        public int RingCount { get; set; }
        public string SerialNo { get; set; }
    }
}
