namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DeviceType
{
    Monitor,
    Ventilator,
    Infuzyon
}
