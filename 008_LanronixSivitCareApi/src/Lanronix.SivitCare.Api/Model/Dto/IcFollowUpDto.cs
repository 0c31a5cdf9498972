/*
 * Records one follow-up entry for a pre-registration with an optional degree, date and user.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class IcFollowUpDto : RaldezaDto
{
    public int Id { get; set; }
    public int PreRegisterId { get; set; }

    public int? Degree { get; set; }
    public DateTime? Date { get; set; }
    public string? User { get; set; }
    /// <summary>
    /// Both User text and UserId can be carried, and either may be null.
    /// </summary>
    public int? UserId { get; set; }
}
