using Lanronix.SivitCare.Api.Model.Dto.Request;

namespace Lanronix.SivitCare.Api.Model.Dto.Response;

/// <summary>
/// Adds Id, Score, Date and User to the StrongKidsReq fields.
/// </summary>
public class StrongKidsRes : StrongKidsReq
{
    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Score
    /// </summary>
    public int Score { get; set; }

    /// <summary>
    /// Date
    /// </summary>
    public DateTime Date { get; set; }

    /// <summary>
    /// User Name
    /// </summary>
    public string User { get; set; }
}
