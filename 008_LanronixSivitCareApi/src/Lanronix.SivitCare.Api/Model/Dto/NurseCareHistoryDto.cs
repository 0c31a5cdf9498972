/*
 * Records one nurse care entry on a protocol, linking to a care definition by id.
 */
using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto;

public class NurseCareHistoryDto : RaldezaDto
{
    public int Id { get; set; }
    public int? ProtocolNo { get; set; }

    /// <summary>
    /// Nullable, so an entry need not point to a definition.
    /// </summary>
    public int? NurseCareDefinitionId { get; set; }
    public DateTime? Date { get; set; }
    public string? Description { get; set; }
    public string? User { get; set; }
}
