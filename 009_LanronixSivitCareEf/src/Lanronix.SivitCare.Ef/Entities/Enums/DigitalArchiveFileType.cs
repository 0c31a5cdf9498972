/*
 * Sound aliases Audio at 3, Other aliases Unknown at 4, and None is 5.
 */
namespace Lanronix.SivitCare.Ef.Entities.Enums;

public enum DigitalArchiveFileType
{
    Image,
    Document,
    Video,
    Audio,
    Unknown,
    Sound = Audio,
    Other = Unknown,
    None = Unknown + 1
}
