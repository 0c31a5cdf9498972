using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

/// <summary>
/// Adds the stored Id and ProtocolNo to the ScoreReq fields.
/// </summary>
public class ScoreRes : ScoreReq
{
    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Protocol No
    /// </summary>
    public int ProtocolNo { get; set; }
}
