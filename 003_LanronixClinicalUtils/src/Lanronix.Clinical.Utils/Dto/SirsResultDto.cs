/*
 * Adds five stage flags, from SIRS through MODS, to the base result fields.
 */
namespace Lanronix.Clinical.Utils.Dto;

public class SirsResultDto : BaseResultDto
{
    public bool GetSirs { get; set; }
    public bool GetSepsis { get; set; }
    public bool GetSevereSepsis { get; set; }
    public bool GetSepticShock { get; set; }
    public bool GetMods { get; set; }
}
