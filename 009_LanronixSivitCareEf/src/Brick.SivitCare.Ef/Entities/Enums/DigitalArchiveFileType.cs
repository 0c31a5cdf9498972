namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DigitalArchiveFileType
{
    Image,
    Document,
    Video,
    Audio,
    Unknown
}
