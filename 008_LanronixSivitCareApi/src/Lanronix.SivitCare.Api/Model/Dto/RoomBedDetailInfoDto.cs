namespace Lanronix.SivitCare.Api.Model.Dto
{
    public class RoomBedDetailInfoDto:RoomBedDto
    {
        public List<RoomBedDeviceDto> Devices { get; set; }
    }

    public class RoomBedDeviceDto { 
        public int Id { get; set; }
        public string Name { get; set; }
        public Ef.Entities.Enums.DeviceType Type { get; set; }
    }
}
