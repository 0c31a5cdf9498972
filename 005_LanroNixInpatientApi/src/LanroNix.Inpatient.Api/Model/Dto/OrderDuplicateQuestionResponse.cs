/*
 * Answers a duplicate-order check with a flag that says whether to check questions, and lists of
 * as-needed items and antibiotic treatment questions.
 */
using LanroNix.Inpatient.Api.Model.Dto.Base;

namespace LanroNix.Inpatient.Api.Model.Dto;

public class OrderDuplicateQuestionResponse : OrderBaseResponseDto
{
    public OrderDuplicateQuestionResponse()
    {
        // Both lists start empty, so a response with no questions carries empty lists rather than
        // null.
        InCaseOfNeeds = new List<InCaseOfNeed>();
        AntibioticTreatments = new List<AntibioticTreatment>();
    }

    public bool CheckQuestions { get; set; }
    public List<InCaseOfNeed> InCaseOfNeeds { get; set; }
    public List<AntibioticTreatment> AntibioticTreatments { get; set; }
}
