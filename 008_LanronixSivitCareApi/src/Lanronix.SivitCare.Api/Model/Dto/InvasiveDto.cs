/*
 * Describes one invasive item on a protocol, covering placement, tube details, ejection data and a
 * planned change date.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class InvasiveDto : RaldezaDto
{
    public int Id { get; set; }
    public int ProtocolNo { get; set; }

    public int? Intervention { get; set; }
    /// <summary>
    /// Group and ProtocolNo are the only required values besides Id, and every other field is
    /// nullable.
    /// </summary>
    public InvasiveGroup Group { get; set; }
    public int? TubeNo { get; set; }
    public DateTime? Date { get; set; }
    public DateTime? RecordDate { get; set; }
    public string? User { get; set; }
    /// <summary>
    /// The three Ejected fields form one group describing the removal, and each is independently
    /// nullable.
    /// </summary>
    public DateTime? EjectedDate { get; set; }
    public string? EjectedReason { get; set; }
    public string? EjectedBy { get; set; }
    public HumanPartType? BodyArea { get; set; }
    public int? TubeLevel { get; set; }
    /// <summary>
    /// Stored as given, not computed from Date in this type.
    /// </summary>
    public DateTime? DateToChange { get; set; }
    public string? Description { get; set; }
}
