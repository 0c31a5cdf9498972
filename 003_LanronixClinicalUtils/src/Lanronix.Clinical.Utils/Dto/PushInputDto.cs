namespace Lanronix.Clinical.Utils.Dto;

/// <summary>
/// Each item is a raw int with no bound applied here.
/// </summary>
public class PushInputDto
{
    /// <summary>
    /// Exudate amount
    /// </summary>
    public int Eskuda { get; set; }
    /// <summary>
    /// Wound area
    /// </summary>
    public int Wound { get; set; }
    /// <summary>
    /// Extent of tissue
    /// </summary>
    public int Tissue { get; set; }
}
