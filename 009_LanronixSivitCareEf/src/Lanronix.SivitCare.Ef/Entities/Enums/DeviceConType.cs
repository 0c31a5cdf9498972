/*
 * Device connection modes: Com is 0, Client is 1 and Server is 2.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DeviceConType
{
    Com,
    Client,
    Server
}
