using LanroNix.Model.Dto.Abstractions;

namespace Lanronix.SivitCare.Api.Model.Dto.Request;

/// <summary>
/// Answers is not initialized here, so it is null when the client sends no list.
/// </summary>
public class CareLevelProposalReq : RaldezaDto
{
    /// <summary>
    /// Pre-Register/Protocol No
    /// </summary>
    public int PreRegisterId { get; set; }

    /// <summary>
    /// Array of answers to questions on Care Level (We get the number of options checked in the frontend.)
    /// </summary>
    public List<CareLevelQuestionAnswerReq> Answers { get; set; }
}
