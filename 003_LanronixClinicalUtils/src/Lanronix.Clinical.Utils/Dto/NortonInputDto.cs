using Lanronix.Clinical.Utils.Enums;

namespace Lanronix.Clinical.Utils.Dto;

/// <summary>
/// Each item is a raw int, and nothing here bounds its range.
/// </summary>
public class NortonInputDto
{
    public int Activity { get; set; } // Faaliyet
    public int Mobility { get; set; } //Mobilite
    public int Physical { get; set; } //Fiziksel Durum
    public int Mental { get; set; }//Mental Durum
    public int Inkontinans { get; set; } //Ä°nkontinans
}
